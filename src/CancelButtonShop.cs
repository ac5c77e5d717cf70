/*
 * Receives pointer-down events from the UI but does nothing with them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CancelButtonShop : MonoBehaviour, IPointerDownHandler {
	
	void Awake(){
		

	}
	
	public void OnPointerDown(PointerEventData eventData){
		
	}
}
