/*
 * Runs a level: it holds the player's health, armour, ammo and the money earned on the current
 * trip, and switches between driving the car and walking. Play stays frozen at timeScale 0 from
 * Awake until SelectInputType loads the starting loadout, sets the steering mode and puts the
 * player in the car. Rewards come in through InterimMoney and are banked into MoneyController by
 * GetMoneyOnBase. Damage goes through SetDamage, which on death either respawns the player beside
 * the car or shows the game-over window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Money earned this trip and not yet cleared; rewards add to it and WatchInterimSum removes
	/// from it.
	/// </summary>
	[HideInInspector] public int _sumMoneyInterim;
	/// <summary>
	/// Steering mode chosen on the input-select screen and read by SelectInputType: 0 uses neither
	/// accelerometer nor steering wheel, 1 the accelerometer, 2 the steering wheel.
	/// </summary>
	[HideInInspector] public int _indexSelectControlAuto;

	public int _healthPlayer = 100;
	/// <summary>
	/// Armour points, kept between 0 and 100, which take damage before health does.
	/// </summary>
	[HideInInspector] public int _bronPlayer;
	[HideInInspector] public int _countAllCollar;
	public int _countAllCollarUpdate;
	[HideInInspector] public int _countCatridge;
	public int _countCatridgeUpdate;

	public GameObject _player;
	public GameObject _car;
	public GameObject _camerasForAutoMode;
	public GameObject _fpsCamera;

	public Image _markerPlayer;

	public Text _moneyText;
	public Text _healthPlayerText;
	public Text _collarText;
	public Text _bronText;

	public GameObject _interimMoneyObj;
	public Text _interimMoneyText;
	public GameObject _interimMoneyObjMinus;
	public Text _interimMoneyTextMinus;

	public GameObject _exitAutoButton;
	public GameObject _enterAutoButton;
	public GameObject _butShowAdInCar;
	public GameObject _butInsertCam;
	public GameObject _restartRotCar;
	public GameObject _gameOverSeconChance;
	public GameObject _gameOverWindow;
	public GameObject armoryBack;


	public GameObject[] _disableInAutoGame;
	public GameObject[] _enableInAutoGame;
	public GameObject _autoUi;

	public GameObject _selectControlAutoGame;

	public GameObject AdController;
	public GameObject HealthIm;
	public GameObject HealthText;
	public GameObject WeaponsIm;
	public GameObject WeaponsText;
	public GameObject ArmorIm;
	public GameObject ArmorText;

	public GameObject tutor;

	public AudioClip _enterExitAutoSound;
	public AudioClip _resetProvisionSound;
	private const string interstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
	private InterstitialAd ad;
	/// <summary>
	/// Each trip reward in the order earned, so WatchInterimSum can count them back off one at a
	/// time.
	/// </summary>
	private List<int> _saveInterimSum = new List<int>();
	/// <summary>
	/// The part of _sumMoneyInterim already added to MoneyController._money, so GetMoneyOnBase
	/// never banks the same reward twice.
	/// </summary>
	private int _bankedInterimSum;

	/// <summary>
	/// Set by the armour upgrade; SetDamage halves incoming damage while it is true.
	/// </summary>
	[HideInInspector] public bool _isArmor;

	void Awake(){
		
		_selectControlAutoGame.SetActive (true);
		_sumMoneyInterim = 0;
		// Time stays stopped until SelectInputType sets timeScale back to 1.
		Time.timeScale = 0;
		
		// The flag saved by the health upgrade raises starting health from 100 to 125.
		int _checkInt = PlayerPrefs.GetInt ("addHealthTrue", 0);
		if (_checkInt == 0) {
			
			_healthPlayer = 100;
			
		} else {
			
			_healthPlayer = 125;
		}
		
	}

	// Use this for initialization
	void Start () {
	
			if(Advertisement.isSupported){
						
						Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			}
			// The death count lives on the persistent MoneyController, so it is reset here at the
			// start of each level.
			MoneyController._instance._countDeathPlayer = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keyboard shortcuts: Y enters the car and N leaves it.
		if (Input.GetKeyDown (KeyCode.Y)) {
			
			EnterAutoPlayer ();
			
		}
		
		if (Input.GetKeyDown (KeyCode.N)) {
			
			ExitAutoPlayer ();
			
		}
	}

	public void ArmoryBack(){
		armoryBack.SetActive (! armoryBack.activeSelf);
	}

	public void tutorhide(){
		tutor.SetActive (! tutor.activeSelf);
	}

	public void SelectInputType(){
		this.AdController.SetActive (! this.AdController.activeSelf);
		_moneyText.text = _sumMoneyInterim.ToString ();
		_healthPlayerText.text = _healthPlayer.ToString ();
		
		_bronPlayer = 100;
		_bronText.text = _bronPlayer.ToString ();
		
		// The clip and reserve start from the values the ammo upgrades may have changed.
		_countCatridge = _countCatridgeUpdate;
		_countAllCollar = _countAllCollarUpdate;
		_collarText.text = _countCatridge + "/" + _countAllCollar;
		
		_player.SetActive (true);
		_car.SetActive (true);
		
		Time.timeScale = 1;
		
		// Any index other than 0, 1 or 2 leaves the RCC steering settings as they were.
		switch (_indexSelectControlAuto) {
			
		case 0:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
			
		case 1:
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
			
		case 2:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			break;
			
		}

		EnterAutoPlayer ();


	}

	/// <summary>
	/// Only displays _sumMoneyInterim, so the caller must already have added _money to it.
	/// </summary>
	public void InterimMoney(int _money){

		_interimMoneyText.text = _money.ToString ();
		// Turning the popup off and on again makes it rerun its enable behaviour, even if it was
		// still showing.
		_interimMoneyObj.SetActive (false);
		_interimMoneyObj.SetActive (true);
		_moneyText.text = _sumMoneyInterim.ToString ();
		
		_saveInterimSum.Add (_money);
	}

	public void SetDamage(int _damage){

		if (_isArmor) {
			// Integer division rounds down, so 15 damage becomes 7.
			_damage = _damage / 2;		
		}
		
		// Armour takes the whole hit while any remains. With 10 armour and 30 damage, armour drops
		// to 0 and health is untouched.
		if (_bronPlayer > 0) {
			
			_bronPlayer -= _damage;
			
			_bronPlayer = Mathf.Clamp (_bronPlayer, 0, 100);
			_bronText.text = _bronPlayer.ToString ();
			
			Debug.Log ("_damage - " + _damage);
			
		} else {
			
			_healthPlayer -= _damage;
			_healthPlayer = Mathf.Clamp (_healthPlayer, 0, _healthPlayer);
			
			_healthPlayerText.text = _healthPlayer.ToString ();
			
			// At 0 health, an ad is requested: a rewarded video if one is ready, otherwise an
			// interstitial that OnAdLoaded shows once it loads.
			if(_healthPlayer <= 0){
				
				if(Advertisement.IsReady("rewardedVideo")){
										Advertisement.Show("rewardedVideo");
										}else{
										if (ad != null) ad.Destroy ();
										ad = new InterstitialAd(interstitial);
										
										AdRequest requestII = new AdRequest.Builder().AddTestDevice("SIMULATOR")      // Simulator.
											.AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
											.Build();
										ad.LoadAd(requestII);
										
										ad.OnAdLoaded += new System.EventHandler<System.EventArgs>(OnAdLoaded);
										}
				
				// The first death of a level respawns the player straight away with full health,
				// armour and ammo; every later death shows the game-over window.
				MoneyController._instance._countDeathPlayer += 1;
				if (MoneyController._instance._countDeathPlayer <= 1) {
					Time.timeScale = 0;
					ResetParamsNotAd();
					RestartGameNotMenu();
				} else {
					Time.timeScale = 0;
					_gameOverWindow.SetActive(true);
				}
			}
		}

	}

	public void MakeShoot(){
		
		// Spends one round; when the clip empties, a full clip is moved out of the reserve. With a
		// refill size of 3 and a reserve of 75, firing the last round shows 3/72; with a reserve
		// of 0 it shows 0/0.
		_countCatridge -= 1;

		if (_countCatridge == 0) {
			if (_countAllCollar == 0) {
				_collarText.text = _countCatridge + "/" + _countAllCollar;
			} else {
				_countCatridge = _countCatridgeUpdate;
				_countAllCollar -= _countCatridge;
				_collarText.text = _countCatridge + "/" + _countAllCollar;
			}
		} else {
			_collarText.text = _countCatridge + "/" + _countAllCollar;
		}
	}

	/// <summary>
	/// Hides the walking player by parenting it to the car and deactivating it, then enables the
	/// RCC controller and turns on car physics.
	/// </summary>
	public void EnterAutoPlayer(){
		
		SoundManager._sm.GetSoundClip (_enterExitAutoSound);
		
		_butInsertCam.SetActive (true);
		_restartRotCar.SetActive (true);
		_butShowAdInCar.SetActive (true);
		_exitAutoButton.SetActive (true);
		_enterAutoButton.SetActive (false);
		
		_markerPlayer.enabled= false;
		
		_autoUi.SetActive (true);
		_car.GetComponent<RCC_CarControllerV3> ().enabled= true;
		
		foreach (GameObject _actObj in _disableInAutoGame) {_actObj.SetActive (false);}
		
		_player.transform.SetParent (_car.transform);
		_player.SetActive (false);
		
		_camerasForAutoMode.SetActive (true);
		
		_car.GetComponent<Rigidbody> ().isKinematic = false;
		
	}
	
	/// <summary>
	/// Reverses EnterAutoPlayer: the car turns kinematic and loses its controller, and the player
	/// is unparented and placed 2 units to the side of the car and 4 above it, upright.
	/// </summary>
	public void ExitAutoPlayer(){
		
		SoundManager._sm.GetSoundClip (_enterExitAutoSound);
		
		_butInsertCam.SetActive (false);
		_restartRotCar.SetActive (false);
		_butShowAdInCar.SetActive (false);
		_exitAutoButton.SetActive (false);
		// Both the exit and enter buttons end up hidden; this method does not show the enter
		// button again.
		_enterAutoButton.SetActive (false);
		
		_markerPlayer.enabled= true;
		
		foreach (GameObject _actObj in _disableInAutoGame) {_actObj.SetActive (true);}
		_autoUi.SetActive (false);
		
		_car.GetComponent<Rigidbody> ().isKinematic = true;
		
		_player.transform.parent = null;
		_player.transform.position = new Vector3 (_car.transform.position.x - 2, _car.transform.position.y + 4, _car.transform.position.z);
		_player.transform.rotation = Quaternion.Euler (0, 0, 0);
		_player.SetActive (true);

		_camerasForAutoMode.SetActive (false);
		_fpsCamera.SetActive (true);
		
		_car.GetComponent<RCC_CarControllerV3> ().enabled= false;
		
	}

	/// <summary>
	/// Clears the trip: unbanked money is dropped and ammo is refilled from the upgrade values.
	/// </summary>
	public void GetMoneyRestart(){
		
		_sumMoneyInterim = 0;
		_moneyText.text = _sumMoneyInterim.ToString ();
		_saveInterimSum.Clear ();
		_bankedInterimSum = 0;
		_countCatridge = _countCatridgeUpdate;
		_countAllCollar = _countAllCollarUpdate;
		_collarText.text = _countCatridge + "/" + _countAllCollar;
	}

	/// <summary>
	/// Banks the part of the trip total not banked yet, then the coroutine counts the on-screen
	/// figure down one banked reward at a time.
	/// </summary>
	public void GetMoneyOnBase(){

		// Only the unbanked difference is added. With a trip total of 300 and 200 already banked,
		// 100 goes to the balance and the banked total becomes 300.
		MoneyController._money += _sumMoneyInterim - _bankedInterimSum;
		_bankedInterimSum = _sumMoneyInterim;
		
		PlayerPrefs.SetInt ("_money", MoneyController._money);
		PlayerPrefs.Save ();
		
		StartCoroutine (WatchInterimSum ());
	}

	/// <summary>
	/// Removes one banked reward every 2 seconds. This waits in scaled time, so it stalls while
	/// timeScale is 0.
	/// </summary>
	IEnumerator WatchInterimSum(){
		
		// Stops once nothing banked remains or the list is empty, so rewards earned after banking
		// stay on screen.
		while (_bankedInterimSum > 0 && _saveInterimSum.Count > 0) {
			
			SoundManager._sm.GetSoundClip (_resetProvisionSound);
			
			_interimMoneyTextMinus.text = _saveInterimSum [0].ToString ();
			
			// Both totals drop by the same reward, so their difference, the unbanked amount, stays
			// the same.
			_sumMoneyInterim -= _saveInterimSum [0];
			_bankedInterimSum -= _saveInterimSum [0];
			_moneyText.text = _sumMoneyInterim.ToString ();
			
			_interimMoneyObjMinus.SetActive (false);
			_interimMoneyObjMinus.SetActive (true);
			
			_saveInterimSum.RemoveAt (0);
			
			yield return new WaitForSeconds(2);
		}
		
	}

	public void ResumeGame(){

		Time.timeScale = 1;

		SoundManager._sm.PlayEmbientMusic ();
	}

	/// <summary>
	/// ResumeGame and SendMajorMenu unpause and pause the game together with the ambient music.
	/// </summary>
	public void SendMajorMenu(){

		Time.timeScale = 0;

		SoundManager._sm.PausedEmbientMusic ();
	}

	public void RestartGame(){
		// Reloading the scene runs Awake again, which freezes time until the input selection is
		// made.
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Respawns after a first death: the car is switched off and on, car and player are set
	/// upright, and ExitAutoPlayer puts the player on foot beside the car before ResumeGame
	/// restarts time.
	/// </summary>
	public void RestartGameNotMenu(){
		_camerasForAutoMode.SetActive (true);

		_interimMoneyObj.SetActive (false);
		_interimMoneyObj.SetActive (false);

		_player.transform.parent = _car.transform; 
		_player.SetActive (false);
		_car.SetActive (false);
		_car.SetActive (true);
		_player.transform.rotation = Quaternion.Euler (0, 0, 0);
		_car.transform.rotation = Quaternion.Euler (0, 0, 0);
		ExitAutoPlayer();
		ResumeGame ();
	}

	/// <summary>
	/// Keeps only the car's own yaw, to put a flipped car back on its wheels.
	/// </summary>
	public void RestartRotationCar(){
		float _eulerRot = _car.transform.rotation.eulerAngles.y;
		_car.transform.rotation = Quaternion.Euler (0, _eulerRot, 0);
	}

	/// <summary>
	/// Restores health (100 or 125 depending on the upgrade flag), full armour and upgrade ammo,
	/// without showing an ad.
	/// </summary>
	public void ResetParamsNotAd(){

		int _checkInt = PlayerPrefs.GetInt ("addHealthTrue", 0);
		if (_checkInt == 0) {

			_healthPlayer = 100;

		} else {

			_healthPlayer = 125;
		}
		
		_healthPlayerText.text = _healthPlayer.ToString ();
		
		_bronPlayer = 100;
		_bronText.text = _bronPlayer.ToString ();
		
		_countCatridge = _countCatridgeUpdate;
		_countAllCollar = _countAllCollarUpdate;
		_collarText.text = _countCatridge + "/" + _countAllCollar;

	}

	/// <summary>
	/// AdMob calls this when the interstitial has loaded; the ad field always holds the newest
	/// request.
	/// </summary>
	public void OnAdLoaded(object sender, System.EventArgs args){
		
		ad.Show();
		
	}

	/// <summary>
	/// Does the same refill as ResetParamsNotAd, then requests an ad and unpauses; the refill
	/// happens whether or not an ad is shown.
	/// </summary>
	public void AdShowInCar(){
		
		int _checkInt = PlayerPrefs.GetInt ("addHealthTrue", 0);
		if (_checkInt == 0) {

			_healthPlayer = 100;

		} else {

			_healthPlayer = 125;
		}
		
		_healthPlayerText.text = _healthPlayer.ToString ();
		
		_bronPlayer = 100;
		_bronText.text = _bronPlayer.ToString ();
		
		_countCatridge = _countCatridgeUpdate;
		_countAllCollar = _countAllCollarUpdate;
		_collarText.text = _countCatridge + "/" + _countAllCollar;
		
		if(Advertisement.IsReady("rewardedVideo")){
			Advertisement.Show("rewardedVideo");
		}else{
			if (ad != null) ad.Destroy ();
			ad = new InterstitialAd(interstitial);
			
			AdRequest requestII = new AdRequest.Builder().AddTestDevice("SIMULATOR")      // Simulator.
				.AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
				.Build();
			ad.LoadAd(requestII);
			
			ad.OnAdLoaded += new System.EventHandler<System.EventArgs>(OnAdLoaded);
		}
		ResumeGame ();
		
	}

	public void rewardedAd(){
		
		if(Advertisement.IsReady("rewardedVideo")){
			Advertisement.Show("rewardedVideo");
		}else{
			if (ad != null) ad.Destroy ();
			ad = new InterstitialAd(interstitial);
			
			AdRequest requestII = new AdRequest.Builder().AddTestDevice("SIMULATOR")      // Simulator.
				.AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
				.Build();
			ad.LoadAd(requestII);
			
			ad.OnAdLoaded += new System.EventHandler<System.EventArgs>(OnAdLoaded);
		}
	}

	/// <summary>
	/// Each HUD element flips on its own, so any elements that are out of step stay out of step.
	/// </summary>
	public void humanInterface(){

		HealthIm.SetActive (!this.HealthIm.activeSelf);
		HealthText.SetActive (!this.HealthText.activeSelf);

		WeaponsIm.SetActive (!this.WeaponsIm.activeSelf);
		WeaponsText.SetActive (!this.WeaponsText.activeSelf);

		ArmorIm.SetActive (!this.ArmorIm.activeSelf);
		ArmorText.SetActive (!this.ArmorText.activeSelf);

	}
}
