// Stand-in for Unity's UnityEngine.UI (the engine is not here): the widgets' state and events, nothing drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        private bool on;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition { get; set; }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        private int selected;

        public List<OptionData> options { get; } = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        /// <summary>
        /// The stub stores any index, even one outside the options, and only compares it with the
        /// old one. Unity's Dropdown clamps the value to 0 through options.Count - 1.
        /// </summary>
        public int value
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                onValueChanged.Invoke(value);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
        }

        public void AddOptions(List<string> optionList) => options.AddRange(optionList.Select(text => new OptionData { text = text }));

        // The shown caption is drawn by Unity; nothing is drawn here.
        public void RefreshShownValue()
        {
        }
    }
}
