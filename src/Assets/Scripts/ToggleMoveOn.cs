using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ToggleMoveOn : MonoBehaviour, IPointerEnterHandler
{
    [SerializeField]
    private UnityEvent onMouseEnterEvent;

    private Toggle button;

    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Toggle>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Toggle counterpart of ButtonMoveOn: hover effects are skipped while the toggle is not
        // interactable.
        if (button.interactable)
        {
            onMouseEnterEvent?.Invoke();
        }
    }
}
