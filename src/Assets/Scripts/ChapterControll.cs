using Naninovel;
using Naninovel.Commands;
using UnityEngine;

/// <summary>
/// Declares a private chapter index, but neither Start nor Update reads it.
/// </summary>
public class ChapterControll : MonoBehaviour
{
    private int chapterIndex;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
