/*
 * On start, activates only the ChapterList panel matching a one-based Naninovel custom variable
 * and hides the others; showChapterPanel can be called again to refresh.
 */
using Naninovel;
using UnityEngine;

public class ChapterStartController : MonoBehaviour
{
    public GameObject[] ChapterList;
    public string varName = "ChapterSelectIndex";
    private ICustomVariableManager variableManager;

    void Start()
    {
        variableManager = Engine.GetService<ICustomVariableManager>();
        showChapterPanel();
    }

    public void showChapterPanel()
    {
        if (variableManager == null)
        {
            return;
        }
        int chapterSelect;
        // A value of 2 activates ChapterList[1]; 0 or a value past the array length hides every
        // panel.
        variableManager.TryGetVariableValue(varName, out chapterSelect);

        for (int i = 0; i < ChapterList.Length; i++)
        {
            if (i == chapterSelect - 1)
            {
                ChapterList[i].SetActive(true);
            }
            else
            {
                ChapterList[i].SetActive(false);
            }
        }
    }
}
