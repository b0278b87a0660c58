/*
 * Scrolls a ScrollRect back to its top, using the one on this GameObject when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollResetToTop : MonoBehaviour
{
    public ScrollRect scrollRect;

    void Start()
    {
        if (scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }
    }

    public void MoveToTop()
    {
        scrollRect.verticalNormalizedPosition = 1f;
    }
}
