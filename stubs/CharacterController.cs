// Replacement for the bought first-person character controller: the speeds that the game sets,
// and the vertical movement input that the step sounds read. The walk itself is not simulated.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CharacterMotor : MonoBehaviour {
    public float maxForwardSpeed = 3;
    public float maxSidewaysSpeed = 3;
    public float maxBackwardsSpeed = 3;
}

public class FPSInputController : MonoBehaviour {
    public static float _verticalOutAxis;

    // The Vertical axis, or TEstOnPc's simulated input while M is held.
    void Update() {
        _verticalOutAxis = TEstOnPc._moveSim != 0 ? TEstOnPc._moveSim : Input.GetAxis("Vertical");
    }
}
