// Stand-in for the Unity engine (UnityEngine.EventSystems: EventTrigger, EventTriggerType, BaseEventData).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    /// <summary>
    /// Unity's EventTriggerType also has enter, exit, down, up, drop, scroll and other kinds; only
    /// these four exist here.
    /// </summary>
    public enum EventTriggerType { PointerClick, Drag, BeginDrag, EndDrag }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        // Host side (stand-in only): pointer events the host delivers; each runs the matching entries.
        public void OnPointerClick(BaseEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public void OnDrag(BaseEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
        public void OnBeginDrag(BaseEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
        public void OnEndDrag(BaseEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray()) if (e.eventID == id) e.callback.Invoke(eventData);
        }
    }
}
