// Stand-in for Unity's TextMeshPro (the engine is not here): a text component's text, nothing drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
