// Stand-in for the Unity engine: time, input fed by the host, screen, log, application and
// PlayerPrefs kept in one plain file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine {
    public static class Time {
        public static float timeScale = 1;
        public const float fixedDeltaTime = 0.02f;
        // The frame step times timeScale; inside FixedUpdate, the fixed step.
        public static float deltaTime { get; internal set; }
        // Scaled game time since the start.
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input {
        internal static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _pressed = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        internal static bool _mouseDown, _mouseUp;
        public static Vector3 mousePosition { get; internal set; }
        public static float GetAxis(string axisName) => _axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetKey(KeyCode key) => _held.Contains(key);
        // True only in the frame of the press.
        public static bool GetKeyDown(KeyCode key) => _pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && _mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && _mouseUp;
        internal static void EndFrame() {
            _pressed.Clear();
            _mouseDown = _mouseUp = false;
        }
    }

    public static class Screen {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application {
        public static int loadedLevel { get; internal set; }
        public static event UnityAction onBeforeRender;
        internal static void Render() => onBeforeRender?.Invoke();
        internal static void ClearRender() => onBeforeRender = null;
        // The level is loaded at the end of the frame.
        public static void LoadLevel(int index) => EngineHost._pendingLevel = index;
        public static void Quit() {
            Debug.Log("Application.Quit");
            EngineHost.quitRequested = true;
        }
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class PlayerPrefs {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        static string _path;
        // Setting of this stand-in: the file that Save writes; setting it reads the file back. Null
        // keeps the prefs in memory only.
        public static string path {
            get => _path;
            set {
                _path = value;
                _values.Clear();
                if (value == null || !File.Exists(value)) return;
                foreach (string[] p in File.ReadAllLines(value).Select(l => l.Split('\t', 3)))
                    _values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[2];
            }
        }
        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => _values[key] = value;
        public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => _values[key] = value;
        public static void Save() {
            if (_path != null) File.WriteAllLines(_path, _values.Select(kv => (kv.Value is int ? "i\t" : "s\t") + kv.Key + "\t" + kv.Value));
        }
    }
}
