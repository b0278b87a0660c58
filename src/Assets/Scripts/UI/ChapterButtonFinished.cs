/*
 * Shows finishImg on start when the Naninovel unlock variable has reached this button's
 * ChapterIndex; the variable manager is fetched in Awake so it is ready before Start runs the
 * check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class ChapterButtonFinished : MonoBehaviour
    {
        public int ChapterIndex = 1;
        public string ChapterUnlock = "G_ChapterFinishIndex";
        public GameObject finishImg;
        private ICustomVariableManager variableManager;

        private void Awake()
        {
            variableManager = Engine.GetService<ICustomVariableManager>();
        }
        void Start()
        {
            isChapterFinished();
        }
        public void isChapterFinished()
        {
            if (variableManager == null)
            {
                return;
            }
            int unlockedChapter;
            variableManager.TryGetVariableValue(ChapterUnlock, out unlockedChapter);
            // With the variable at 2, chapters 1 and 2 show the image; nothing here hides it.
            if (unlockedChapter >= this.ChapterIndex)
            {
                finishImg.SetActive(true);
            }
        }
    }


}
