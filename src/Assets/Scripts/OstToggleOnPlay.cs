/*
 * Fires PlayOstEvent when the Toggle on the same GameObject changes to on; switching it off does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OstToggleOnPlay : MonoBehaviour
{
    public UnityEvent PlayOstEvent;
    private Toggle button;
    private bool isOn;

    public void OnToggleValueChanged()
    {
        button = gameObject.GetComponent<Toggle>();
        if (button.isOn)
        {
            PlayOstEvent?.Invoke();
        }
    }
}
