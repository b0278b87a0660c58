/*
 * Sets up a chapter Toggle from two Naninovel custom variables: the unlock value decides whether
 * it is interactable and whether FinishImage shows, and the selected value turns it on. Awake
 * fetches the variable manager so Start can run the three checks, then play the Selected state if
 * the toggle is on. isToggleOn copies the toggle state into the animator's isOn bool.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class ChapterButtonDisabled : MonoBehaviour
    {
        public int ChapterIndex = 1;
        public string ChapterUnlock = "G_ChapterFinishIndex";
        public string ChapterSelected = "G_ChapterSelectIndex";
        public Toggle button;
        public GameObject FinishImage;
        private ICustomVariableManager variableManager;
        public Animator animator;

        private void Awake()
        {
            variableManager = Engine.GetService<ICustomVariableManager>();
        }
        private void Start()
        {
            // GetComponent replaces any animator assigned in the inspector, before the checks
            // below use it.
            animator = GetComponent<Animator>();
            isChapterAvaliable();
            isChapterSelected();
            isChapterFinished();
            if (button.isOn)
            {
                animator.SetBool("isOn", button.isOn);
                animator.CrossFade("Selected", 0.2f);
            }

        }
        public void isChapterAvaliable()
        {
            if (variableManager == null)
            {
                return;
            }
            int unlockedChapter;
            variableManager.TryGetVariableValue(ChapterUnlock, out unlockedChapter);
            // A chapter stays usable once the stored value reaches ChapterIndex - 1: with a value
            // of 1, chapters 1 and 2 are interactable and chapter 3 is disabled.
            if (unlockedChapter < this.ChapterIndex - 1)
            {
                button.interactable = false;
                animator.CrossFade("Disabled", 0.01f);
                return;
            }
            button.interactable = true;
        }

        public void isChapterSelected()
        {
            if (variableManager == null)
            {
                return;
            }
            int currentSelected;
            variableManager.TryGetVariableValue(ChapterSelected, out currentSelected);
            if (currentSelected == this.ChapterIndex)
            {
                button.isOn = true;
                animator.SetTrigger("Selected");
            }
        }

        public void isChapterFinished()
        {
            if (variableManager == null)
            {
                return;
            }
            int unlockedChapter;
            variableManager.TryGetVariableValue(ChapterUnlock, out unlockedChapter);
            if (unlockedChapter >= this.ChapterIndex)
            {
                FinishImage.SetActive(true);

            }
        }

        public void isToggleOn()
        {
            animator.SetBool("isOn", button.isOn);
            
        }
    }
}
