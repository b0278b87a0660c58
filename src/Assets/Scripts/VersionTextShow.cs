/*
 * On start, writes the application's version string into this GameObject's TMP_Text.
 */
using TMPro;
using UnityEngine;

public class VersionTextShow : MonoBehaviour
{
    void Start()
    {
        TMP_Text text = GetComponent<TMP_Text>();
        string version = Application.version;
        text.text = version;
    }
}
