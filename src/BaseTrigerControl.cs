/*
 * Shows this object's map marker only while the player is within 200 units. The squared distance
 * is compared with 40000, which is 200 squared, so no square root is needed.
 */
using UnityEngine;

public class BaseTrigerControl : MonoBehaviour {

	private float _dist;
	public Transform _playerPos;
	private MapMarker _mm;

	void Awake(){

		_mm = GetComponent<MapMarker> ();

	}
	
	// Update is called once per frame
	void Update () {
	
		_dist = (_playerPos.position - transform.position).sqrMagnitude;

		if (_dist < 40000) {

			_mm.isActive = true;
			
		} else {

			_mm.isActive = false;
		}
	}
}
