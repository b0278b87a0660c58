/*
 * Each frame, sets a background image's width to its text's width plus padding, keeping the
 * image's own height.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextBgWidthAuto : MonoBehaviour
{
    public Image backgroundImage;
    public GameObject text;
    public float padding;

    private RectTransform imageRect;
    private RectTransform textRect;
    // Start is called before the first frame update
    void Start()
    {
        imageRect = backgroundImage.GetComponent<RectTransform>();
        textRect = text.GetComponent<RectTransform>();

        AdjustBackgroundSize();
    }

    // Update is called once per frame
    void Update()
    {
        AdjustBackgroundSize();
    }

    void AdjustBackgroundSize()
    {
        // With a text sizeDelta.x of 120 and padding 20 the target width is 140; sizeDelta equals
        // the rect's size only when its anchors meet at a point.
        float targetWidth = textRect.sizeDelta.x + padding;
        float targetHeight = textRect.sizeDelta.y + padding;

        if (imageRect.sizeDelta.x != targetWidth || imageRect.sizeDelta.y != targetHeight)
        {
            imageRect.sizeDelta = new Vector2(textRect.sizeDelta.x + padding, imageRect.sizeDelta.y);
        }
    }
}
