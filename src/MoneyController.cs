/*
 * Keeps the coin balance in a static field that persists across scenes and in PlayerPrefs, along
 * with the death count for the current level. The first instance becomes the singleton and
 * survives scene loads; later copies destroy themselves before touching saved data.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyController : MonoBehaviour {

	public static int _money = 0;
	public int _countDeathPlayer = 0;
	public static MoneyController _instance;

	public Text _currentBalanceUiGarage;
	public Text _currentBalanceUiShop;
	
	public int _sumGetMoney = 2500;
	
	void Awake(){

		if (_instance == null) {
			_instance = this;
		} else if (_instance != this) {
			Destroy (this.gameObject);
			return;
		}

		_money = PlayerPrefs.GetInt ("_money", 5201314);
		
		DontDestroyOnLoad (gameObject);
	}
	void OnDisable(){
		
		PlayerPrefs.SetInt ("_money", _money);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Adds _sumGetMoney (2500 by default). GetUiGarage and GetUiShop must have supplied both
	/// labels first.
	/// </summary>
	public void GetMoneyAdShow(){
		
		_money += _sumGetMoney;
		_currentBalanceUiGarage.text = _money.ToString ();
		_currentBalanceUiShop.text = _money.ToString ();
		
		PlayerPrefs.SetInt ("_money", _money);
		PlayerPrefs.Save ();

	}

	public void GetUiGarage(Text _garageText){

		_currentBalanceUiGarage = _garageText;
	}

	public void GetUiShop(Text _armorText){

		_currentBalanceUiShop = _armorText;
	}
}
