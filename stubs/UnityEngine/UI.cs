// Stands in for the engine's UI (UnityEngine.UI): texts, images and input fields as plain data.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class InputField : MonoBehaviour
    {
        public class Event
        {
            Action<string> listeners;
            public void AddListener(Action<string> call) { listeners += call; }
            public void Invoke(string value) { if (listeners != null) listeners(value); }
        }

        string value = string.Empty;

        public Event onValueChanged = new Event();
        public Event onEndEdit = new Event();
        public bool isFocused;

        public string text
        {
            get { return value; }
            set { this.value = value; onValueChanged.Invoke(value); }
        }

        /// <summary>
        /// Focus is set at once here; Unity applies it on a later update.
        /// </summary>
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { isFocused = false; }
    }
}
