/*
 * Makes a set of input-choice buttons act as a single choice. Pressing one hides every object in
 * the shared array, shows the one at this button's index, and stores that index in GameManager for
 * SelectInputType.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputSelectControl : MonoBehaviour, IPointerDownHandler {

	public GameObject[] _allButtonsSelectInput;

	public int _indexButton;

	public GameManager _gm;

	void Awake(){
		

	}

	public void InputBut(){
		
	}

	public void OnPointerDown(PointerEventData eventData){
		
		foreach (GameObject _actObj in _allButtonsSelectInput) {
			
			_actObj.SetActive (false);
		}
		
		_allButtonsSelectInput [_indexButton].SetActive (true);
		_gm._indexSelectControlAuto = _indexButton;
		
	}

	public void ResumeGame(){
		
		Time.timeScale = 1;

	}
}
