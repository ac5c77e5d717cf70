/*
 * Cycles the driving camera's field of view through 50, 75 and 35 degrees on each press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InsertCamContro : MonoBehaviour, IPointerDownHandler {
	
	private GameManager _gm;
	private int _index;
	private Camera _cam;
	private int[] _valuesCamZoom;

	void OnEnable(){

		_valuesCamZoom = new int[3]{50, 75, 35};


		_gm = GameObject.Find ("GameManager").GetComponent<GameManager>();

		 _cam = _gm._camerasForAutoMode.GetComponentInChildren<Camera> ();
	}
	/// <summary>
	/// The index is advanced before use and kept across re-enables, so the first press on a fresh
	/// component gives 75.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData){

		_index++;

		if (_index > 2) {
			_index = 0;
		}

		_cam.fieldOfView = _valuesCamZoom [_index];
	}

}
