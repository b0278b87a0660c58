/*
 * Fires one of three inspector-wired UnityEvents, chosen by LocalIndex, when LocalChange is
 * called: 0 runs PlayJA, 1 PlayEN, 2 PlayCN.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LocalizationChanged : MonoBehaviour
{
    [SerializeField]
    private UnityEvent PlayJA;
    [SerializeField]
    private UnityEvent PlayEN;
    [SerializeField]
    private UnityEvent PlayCN;

    private int localIndex;

    public int LocalIndex
    {
        get => localIndex;
        set {localIndex = value;}
    }

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    /// <summary>
    /// An index outside 0 to 2 fires nothing, so LocalIndex must be set before this is called.
    /// </summary>
    public void LocalChange()
    {
        if(localIndex == 0)
        {
            PlayJA?.Invoke();
        }

        if(localIndex == 1)
        {
            PlayEN?.Invoke();
        }

        if(localIndex == 2)
        {
            PlayCN?.Invoke();
        }
    }
}
