/*
 * Moves this object to a fixed, inspector-set position every time it is enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class RespawnCarControl: MonoBehaviour {

    public Vector3 _repawnVectorCar;

    private void OnEnable() {
        gameObject.transform.position = _repawnVectorCar;

    }
}
