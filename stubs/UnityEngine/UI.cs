// Stands in for the Unity engine's UI and event parts. Setting a control's value fires its
// onValueChanged only when the value changes.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call) => listeners += call;
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;

        public override string ToString() => "\"" + text + "\"";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;

        public override string ToString() => "sprite " + sprite;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        bool on;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public override string ToString() => "on " + on;
    }

    public class Slider : Behaviour
    {
        float current;

        public float minValue;
        public float maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// Kept within minValue..maxValue.
        /// </summary>
        public float value
        {
            get { return current; }
            set
            {
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (current == clamped)
                    return;
                current = clamped;
                onValueChanged.Invoke(clamped);
            }
        }

        public override string ToString() => "value " + current + " in " + minValue + ".." + maxValue;
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        int selected;
        string caption;

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get { return selected; }
            set
            {
                // Any int is stored as it is here, and the caption waits for RefreshShownValue.
                // Unity's Dropdown clamps the value to the options and refreshes the caption
                // itself.
                if (selected == value)
                    return;
                selected = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// Shows the chosen option's text as the caption.
        /// </summary>
        public void RefreshShownValue()
        {
            // With no options, or a value out of range, the list indexer throws here. Unity's
            // Dropdown clamps the index instead and shows an empty caption when there are no
            // options.
            caption = options[selected].text;
        }

        public override string ToString() => "value " + selected + " of " + options.Count + " options, caption " + caption;
    }
}
