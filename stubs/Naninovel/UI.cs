// Stand-in for Naninovel's UI bases (not here): the scriptable button and dropdown that the game's UI extends.
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class ScriptableButton : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }
    }

    public class ScriptableDropdown : MonoBehaviour
    {
        public Dropdown UIComponent { get; private set; }

        private void Awake()
        {
            UIComponent = GetComponent<Dropdown>();
            UIComponent.onValueChanged.AddListener(OnValueChanged);
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnValueChanged(int value)
        {
        }
    }
}
