// Stand-ins for Unity's UI, TextMesh Pro, Localization and DOTween packages, which can't run here:
// only the members that this project and its start call.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action _listeners;

        public void AddListener(Action p_listener) => _listeners += p_listener;
        public void RemoveListener(Action p_listener) => _listeners -= p_listener;
        public void Invoke() => _listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new();
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.Localization
{
    /// <summary>A string table entry, in the one locale here.</summary>
    public class LocalizedString
    {
        private readonly string _text;

        public LocalizedString(string p_text) => _text = p_text;

        public string GetLocalizedString() => _text;
    }
}

namespace DG.Tweening
{
    public enum Ease
    {
    }
}
