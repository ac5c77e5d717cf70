// Stand-in for the Unity engine: animation, audio, sprites and cameras as plain state; nothing is
// played or rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public class AnimationState {
        public float speed = 1;
        public float length = 1;
        internal float _time;
    }

    public class Animation : Behaviour {
        readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        string _playing;
        /// <summary>
        /// An unknown name adds a new state with speed and length 1, where Unity's indexer returns
        /// null.
        /// </summary>
        public AnimationState this[string name] => _states.TryGetValue(name, out var s) ? s : _states[name] = new AnimationState();
        // Plays the state from its start unless it is already playing.
        public void CrossFade(string animation) {
            if (IsPlaying(animation)) return;
            _playing = animation;
            this[animation]._time = 0;
        }
        public bool IsPlaying(string name) => _playing == name;
        void Update() {
            if (_playing == null) return;
            AnimationState s = this[_playing];
            s._time += Time.deltaTime * s.speed;
            if (s._time >= s.length) _playing = null;
        }
    }

    public class Animator : Behaviour {
        readonly Dictionary<string, int> _ints = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => _ints[name] = value;
        public int GetInteger(string name) => _ints.TryGetValue(name, out int v) ? v : 0;
    }

    public class Camera : Behaviour {
        public float fieldOfView = 60;
        // The first live camera tagged MainCamera.
        public static Camera main => EngineHost.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }
}
