// Stand-in for the Unity engine's player loop: what the engine does for a host program (the
// example and the tests). It loads a level from its builder, runs frames and takes the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {
    public static class EngineHost {
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> _invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool _building;
        internal static int? _pendingLevel;
        static readonly Dictionary<int, Action> _levels = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
        static float _fixedLag;

        public static bool quitRequested;
        // Every exception that a message, listener, coroutine or invoke threw; the engine logs it and goes on.
        public static readonly List<Exception> exceptions = new List<Exception>();

        public static void RegisterLevel(int index, Action build) => _levels[index] = build;

        // Destroys every object not kept by DontDestroyOnLoad, then builds the level. Its objects get
        // Awake and OnEnable once the build is done, as a loaded scene's objects do.
        public static void LoadLevel(int index) {
            foreach (GameObject g in _objects.Where(g => g.transform.parent == null && !g._kept).ToArray()) g.DestroyNow();
            Application.loadedLevel = index;
            int first = _objects.Count;
            _building = true;
            try { _levels[index](); } finally { _building = false; }
            foreach (GameObject g in _objects.Skip(first).Where(g => g.transform.parent == null).ToArray()) g.Refresh();
        }

        // Ends the game as the engine does: every object is destroyed, so each behaviour gets
        // OnDisable and OnDestroy as in a level load, then the prefs are saved.
        public static void Quit() {
            foreach (GameObject g in _objects.Where(g => g.transform.parent == null).ToArray()) g.DestroyNow();
            PlayerPrefs.Save();
        }

        public static void Frame(float step = 1f / 60) {
            Time.frameCount++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            StartAll();
            for (_fixedLag += Time.deltaTime; _fixedLag >= Time.fixedDeltaTime; _fixedLag -= Time.fixedDeltaTime) FixedStep();
            StartAll();
            Broadcast("Update");
            foreach (Coroutine c in _coroutines.ToArray()) {
                if (!_coroutines.Contains(c)) continue;
                if (!c.owner.gameObject.activeInHierarchy) _coroutines.Remove(c);
                else if (c.Due && !Call(() => c.Step())) _coroutines.Remove(c);
            }
            foreach (var i in _invokes.Where(i => Time.time >= i.at).ToArray()) {
                _invokes.Remove(i);
                if (i.owner != null) Send(i.owner, i.method);
            }
            Application.Render();
            Input.EndFrame();
            if (_pendingLevel is int level) {
                _pendingLevel = null;
                LoadLevel(level);
            }
        }

        public static void Run(float seconds) {
            for (float t = 0; t < seconds - 1e-4f; t += 1f / 60) Frame();
        }

        static void FixedStep() {
            float frameDelta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            Broadcast("FixedUpdate");
            foreach (Rigidbody rb in Live<Rigidbody>().Where(rb => !rb.isKinematic)) rb.position += rb.velocity * Time.fixedDeltaTime;
            // OnTriggerEnter goes to both sides when a collider starts to overlap a trigger.
            Collider[] colliders = Live<Collider>();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++) {
                    Collider a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
                    touching.Add((a, b));
                    if (_touching.Contains((a, b))) continue;
                    SendAll(a.gameObject, "OnTriggerEnter", b);
                    SendAll(b.gameObject, "OnTriggerEnter", a);
                }
            _touching = touching;
            Time.deltaTime = frameDelta;
        }

        static void StartAll() {
            foreach (Behaviour b in Live<Behaviour>().Where(b => !b._started)) {
                if (!b._live) continue;
                b._started = true;
                Send(b, "Start");
            }
        }

        static void Broadcast(string message) {
            foreach (Behaviour b in Live<Behaviour>())
                if (b._live) Send(b, message);
        }

        internal static T[] Live<T>() => _objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<T>())
            .Where(c => !(c is Behaviour b) || b.enabled).ToArray();

        static void SendAll(GameObject go, string message, params object[] args) {
            foreach (Behaviour b in go._components.OfType<Behaviour>().ToArray())
                if (b._live) Send(b, message, args);
        }

        // Calls the most derived method of that name, whatever its access, as Unity sends a message.
        internal static void Send(Behaviour target, string message, params object[] args) {
            var key = (target.GetType(), message);
            if (!_methods.TryGetValue(key, out MethodInfo m)) {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message);
                _methods[key] = m;
            }
            if (m != null) Call(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : args));
        }

        static bool Call(Func<bool> action) {
            try {
                return action();
            } catch (Exception e) {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                exceptions.Add(inner);
                Debug.Log(inner);
                return false;
            }
        }
        static void Call(Action action) => Call(() => { action(); return true; });

        public static void Key(KeyCode key, bool down) {
            if (down && Input._held.Add(key)) Input._pressed.Add(key);
            if (!down) Input._held.Remove(key);
        }
        public static void SetAxis(string axisName, float value) => Input._axes[axisName] = value;

        // A tap on the object: its enabled pointer-down handlers, then its buttons' listeners.
        public static void Tap(GameObject go) {
            foreach (var h in go._components.OfType<IPointerDownHandler>().ToArray())
                if (((Behaviour)h).enabled) Call(() => h.OnPointerDown(new PointerEventData()));
            foreach (Button b in go._components.OfType<Button>().ToArray())
                if (b.enabled) Call(b.onClick.Invoke);
        }
        public static void PointerDown(GameObject go, Vector3 at) {
            Input.mousePosition = at;
            Input._mouseDown = true;
            SendAll(go, "OnMouseDown");
        }
        public static void PointerMove(Vector3 at) => Input.mousePosition = at;
        public static void PointerUp(GameObject go) {
            Input._mouseUp = true;
            SendAll(go, "OnMouseUp");
        }

        // Clears every object, time, input, pending work and the prefs (back to memory only).
        public static void Reset() {
            foreach (GameObject g in _objects) g._destroyed = true;
            _objects.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _touching.Clear();
            exceptions.Clear();
            _pendingLevel = null;
            _fixedLag = 0;
            quitRequested = false;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
            Input._held.Clear();
            Input._axes.Clear();
            Input.EndFrame();
            Application.ClearRender();
            PlayerPrefs.path = null;
        }
    }
}
