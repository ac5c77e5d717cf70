// Replacement for the bought touch pad: the sensitivities that the game switches.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
    public class TouchPad : MonoBehaviour {
        public float Xsensitivity = 0.1f;
        public float Ysensitivity = 0.1f;
    }
}
