using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Unlike ButtonMoveOn, this fires on every pointer enter without checking interactability.
/// </summary>
public class OnlyMoveOn : MonoBehaviour,IPointerEnterHandler
{
    [SerializeField]
    private UnityEvent onMouseEnterEvent;

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        onMouseEnterEvent?.Invoke();
    }
    
}
