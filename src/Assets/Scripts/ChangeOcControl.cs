/*
 * Shows one OCList object at a time and hides the rest; SwitchOC steps to the next one, wrapping
 * around, and ResetIndex returns to the first.
 */
using Naninovel;
using Naninovel.Commands;
using UnityEngine;

public class ChangeOcControl : MonoBehaviour
{
    public int index = 0;
    public GameObject[] OCList;

    public void SwitchOC()
    {
        index++;

        foreach (var gameObjectItem in OCList)
        {
            gameObjectItem.SetActive(false);
        }
        // The modulo wraps the ever-growing index: with three objects, index 4 shows element 1.
        OCList[index % OCList.Length].SetActive(true);
    }

    public void ResetIndex()
    {
        index = 0;

        foreach (var gameObjectItem in OCList)
        {
            gameObjectItem.SetActive(false);
        }
        OCList[index % OCList.Length].SetActive(true);
    }
}
