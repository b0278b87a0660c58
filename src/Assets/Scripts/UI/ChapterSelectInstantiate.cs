/*
 * When ReplacePrafaps is called, activates only the ChapterList entry matching the one-based
 * Naninovel variable named by CustomVariable, hiding the rest.
 */
using UnityEngine;
namespace Naninovel.UI
{
    public class ChapterSelectInstantiate : MonoBehaviour
    {
        public string CustomVariable = "G_ChapterSelectIndex";
        public GameObject[] ChapterList;

        public void ReplacePrafaps()
        {
            int currentSelected;
            Engine.GetService<ICustomVariableManager>().TryGetVariableValue(CustomVariable, out currentSelected);
            for (int i = 0; i < ChapterList.Length; i++)
            {
                // A value of 1 shows ChapterList[0]; 0 or a value past the array length hides
                // every entry.
                if (i == currentSelected - 1)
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
}
