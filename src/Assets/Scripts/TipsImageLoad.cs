/*
 * Shows or hides a tip image container from ImageName: ImageLoading hides it for a null, empty or
 * single-space name, and otherwise shows it and loads the sprite of that name from a Resources
 * folder.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsImageLoad : MonoBehaviour
{
    public GameObject imageContainer;
    public Image TipsImage;

    private string imageName;

    public string ImageName
    {
        get { return imageName; }
        set { imageName = value; }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ImageLoading()
    {
        if (imageName == null || imageName == " " || imageName == "")
        {
            imageContainer.SetActive(false);
        }
        else
        {
            imageContainer.SetActive(true);
            TipsImage.sprite = Resources.Load<Sprite>(imageName);
        }
    }
}
