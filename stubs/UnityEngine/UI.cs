// Stand-in for the Unity engine's UI, events and event system: state only, nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        internal readonly List<UnityAction> _persistent = new List<UnityAction>(), _runtime = new List<UnityAction>();
        public void AddListener(UnityAction call) => _runtime.Add(call);
        // As in Unity, the listeners wired in the editor stay.
        public void RemoveAllListeners() => _runtime.Clear();
        public void Invoke() {
            foreach (UnityAction call in _persistent.Concat(_runtime).ToArray()) call();
        }
    }
}

namespace UnityEditor.Events {
    // The editor's wiring of a listener into a scene, which the level builder does in code.
    public static class UnityEventTools {
        public static void AddPersistentListener(UnityEvent unityEvent, UnityAction call) => unityEvent._persistent.Add(call);
    }
}

namespace UnityEngine.UI {
    public class Graphic : Behaviour { }
    public class Text : Graphic {
        public string text = "";
    }
    public class Image : Graphic { }
    public class Button : Behaviour {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData { }
    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }
}
