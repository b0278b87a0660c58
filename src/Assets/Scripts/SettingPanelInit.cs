using UnityEngine;
using UnityEngine.UI;

public class SettingPanelInitial : MonoBehaviour
{
    public GameObject BasicPanel, TextPanel, SoundPanel;
    public Toggle BasicButton;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        // Each time this starts, it resets to the Basic panel and hides the text and sound panels.
        BasicPanel.SetActive(true);
        TextPanel.SetActive(false);
        SoundPanel.SetActive(false);

        BasicButton.isOn = true;
        animator.CrossFade("Selected", 0.2f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
