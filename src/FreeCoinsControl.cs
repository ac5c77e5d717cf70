/*
 * Hands its two balance labels to the MoneyController singleton, which writes the new balance into
 * both whenever an ad reward is granted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class FreeCoinsControl : MonoBehaviour{
	
	public Text _actualTextValueGarage;
	public Text _actualTextValueArmor;

	void Awake(){

		
	}
	
	public void SendExamplesText(){
		
		MoneyController._instance.GetUiGarage (_actualTextValueGarage);
		MoneyController._instance.GetUiShop (_actualTextValueArmor);
	}
}
