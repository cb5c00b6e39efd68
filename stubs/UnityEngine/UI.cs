// Stand-in for the game engine's UI, events and pointer triggers: a plain, headless replacement, not
// the engine itself. Nothing is drawn; the host reads Text and clicks through Button.onClick.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// Nothing in this stub reads interactable, so invoking onClick runs its listeners even
        /// when it is false, unlike Unity, whose Button ignores clicks while not interactable.
        /// </summary>
        public bool interactable { get; set; } = true;
    }

    // A field the player types into; the host sets text as typing would.
    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// This stub defines five trigger types; Unity's enum also has drag, drop, scroll, select,
    /// submit and others.
    /// </summary>
    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick
    }

    public class BaseEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers { get; set; } = new List<Entry>();

        // What a pointer does to this object, sent by the host.
        public void Send(EventTriggerType type)
        {
            foreach (Entry e in triggers.ToArray())
            {
                if (e.eventID == type) e.callback.Invoke(new BaseEventData());
            }
        }
    }
}
