/*
 * Turns this object every frame to face Target, skipping frames while Target is unset.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;
    void Start()
    {
    }
    void Update()
    {
        if (Target != null)
            transform.LookAt(Target);

    }
}
