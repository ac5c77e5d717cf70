// Stand-in for the Unity engine: objects, components, behaviours and transforms. EngineHost sends
// the messages; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        internal bool _destroyed;
        public virtual string name { get; set; }
        internal virtual bool Dead => _destroyed;

        static bool Alive(Object o) => (object)o != null && !o.Dead;
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) {
            // This stub acts only on a GameObject, and at once. Unity also destroys components and
            // delays the destruction until after the current Update loop.
            if (obj is GameObject go) go.DestroyNow();
        }
        public static void DontDestroyOnLoad(Object target) {
            // A component passed here is ignored, while Unity keeps the GameObject it belongs to.
            if (target is GameObject go) go._kept = true;
        }
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) =>
            EngineHost._objects.Where(g => includeInactive ? !g.Dead : g.activeInHierarchy).SelectMany(g => g._components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !Dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject", params Type[] components) {
            this.name = name;
            // Every other type in components is ignored in this stub, while Unity adds each of
            // them to the new object.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform._gameObject = this;
            _components.Add(transform);
            EngineHost._objects.Add(this);
        }

        public void SetActive(bool value) {
            if (activeSelf == value) return;
            activeSelf = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) {
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            Refresh();
            return c;
        }
        public T GetComponent<T>() where T : class => _components.OfType<T>().FirstOrDefault();
        // Searches this object and all its children, inactive ones included.
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform._children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        public static GameObject Find(string name) => EngineHost._objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // Sends Awake, OnEnable and OnDisable after this object or one above it changed state.
        internal void Refresh() {
            if (EngineHost._building || Dead) return;
            bool active = activeInHierarchy;
            foreach (var b in _components.OfType<Behaviour>().ToArray()) {
                if (active && !b._awoken) {
                    b._awoken = true;
                    EngineHost.Send(b, "Awake");
                }
                if (Dead) return;
                b.UpdateLive();
            }
            foreach (var t in transform._children.ToArray()) t.gameObject.Refresh();
        }

        internal void DestroyNow() {
            if (_destroyed) return;
            foreach (var t in transform._children.ToArray()) t.gameObject.DestroyNow();
            foreach (var b in _components.OfType<Behaviour>().ToArray()) {
                if (b._live) {
                    b._live = false;
                    EngineHost.Send(b, "OnDisable");
                }
                if (b._awoken) EngineHost.Send(b, "OnDestroy");
            }
            _destroyed = true;
            transform.parent?._children.Remove(transform);
            EngineHost._objects.Remove(this);
        }
    }

    public class Component : Object {
        internal GameObject _gameObject;
        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject.transform;
        public string tag => _gameObject.tag;
        public override string name { get => _gameObject.name; set => _gameObject.name = value; }
        internal override bool Dead => _gameObject.Dead;
        public T GetComponent<T>() where T : class => _gameObject.GetComponent<T>();
        /// <summary>
        /// This also searches inactive children, which Unity's call with no argument skips.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class => _gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component {
        bool _enabled = true;
        internal bool _awoken, _live, _started;
        public bool enabled {
            get => _enabled;
            set {
                _enabled = value;
                if (_awoken) UpdateLive();
            }
        }
        internal void UpdateLive() {
            bool live = _enabled && gameObject.activeInHierarchy;
            if (live == _live || EngineHost._building) return;
            _live = live;
            EngineHost.Send(this, live ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour {
        // Runs the body to its first yield at once; EngineHost resumes it after the frame's Updates.
        public Coroutine StartCoroutine(IEnumerator routine) {
            var c = new Coroutine { owner = this, routine = routine };
            if (c.Step()) EngineHost._coroutines.Add(c);
            return c;
        }
        public void StopAllCoroutines() => EngineHost._coroutines.RemoveAll(c => c.owner == this);
        public void Invoke(string methodName, float time) => EngineHost._invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => EngineHost._invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }

    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        float _resumeAt;
        int _frame;
        internal bool Step() {
            if (!routine.MoveNext()) return false;
            _resumeAt = routine.Current is WaitForSeconds w ? Time.time + w._seconds : -1;
            _frame = Time.frameCount;
            return true;
        }
        internal bool Due => _resumeAt >= 0 ? Time.time >= _resumeAt : Time.frameCount > _frame;
    }

    public class WaitForSeconds {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    // World position and rotation are computed from a local pose kept under the parent.
    public class Transform : Component {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => _parent; set => SetParent(value); }
        public void SetParent(Transform newParent) {
            Vector3 p = position;
            Quaternion r = rotation;
            _parent?._children.Remove(this);
            _parent = newParent;
            newParent?._children.Add(this);
            position = p;
            rotation = r;
            gameObject.Refresh();
        }
        public Vector3 position {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }
        public Quaternion rotation {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class RectTransform : Transform {
        /// <summary>
        /// This is a plain field with no tie to localPosition, whereas in Unity setting
        /// anchoredPosition moves the transform.
        /// </summary>
        public Vector2 anchoredPosition;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
