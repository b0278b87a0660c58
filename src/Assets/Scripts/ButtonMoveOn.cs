using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Naninovel;

public class ButtonMoveOn : MonoBehaviour, IPointerEnterHandler
{
    [SerializeField]
    private UnityEvent onMouseEnterEvent;
    private Button button;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once, so the Button component must already be on this object when Start runs.
        button = GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover does nothing while the button is disabled, so enter effects only play on buttons
        // the player can press.
        if(button.interactable)
        {
            onMouseEnterEvent?.Invoke();
        }
    }
}
