using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DiscordClick : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private UnityEvent onClickEvent;
    public string DiscordUrl = "https://discord.gg/example-invite";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// A click only raises the serialized event; the link opens when that event is wired to
    /// RedirectDiscord.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        onClickEvent?.Invoke();
    }

    public void RedirectDiscord()
    {
        Application.OpenURL(DiscordUrl);
    }
}
