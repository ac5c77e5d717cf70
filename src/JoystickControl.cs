/*
 * Snaps this UI element back to a fixed anchored position when ReturnPos is called.
 */
using UnityEngine;

public class JoystickControl : MonoBehaviour {

	private RectTransform _rt;

	void Awake(){

		_rt = GetComponent<RectTransform> ();

	}
	
	public void ReturnPos(){

		_rt.anchoredPosition = new Vector2 (-0.184f , 0.2f);
	}
}
