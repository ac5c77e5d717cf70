// Replacement for the bought car controller: the steering settings that the game writes and the
// controller behaviour that it switches on and off. The car's motion is not simulated here.
using UnityEngine;

public class RCC_Settings {
    static RCC_Settings _instance;
    public static RCC_Settings Instance => _instance ?? (_instance = new RCC_Settings());
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour { }
