using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Naninovel;

/// <summary>
/// Pairs enter and exit events so a hover effect shown on enter can be undone on exit.
/// </summary>
public class HoverShow : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    private UnityEvent onMouseEnterEvent;
    [SerializeField]
    private UnityEvent onMouseOutEvent;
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

    public void OnPointerExit(PointerEventData eventData)
    {
        onMouseOutEvent?.Invoke();
    }
}
