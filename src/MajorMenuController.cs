/*
 * Drives the main menu. Start initialises Unity Ads where supported, and StartMenu switches from
 * the menu to the game objects and starts the ambient music. Other buttons quit or open an
 * external store page. Starting also shows an ad: a Unity Ads video if one is ready, otherwise an
 * AdMob interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class MajorMenuController : MonoBehaviour {

	public GameObject[] _gameObjectsForEnabled;
	public GameObject _mainMenu;
	public GameObject _garageMenu;
	public GameObject _ShopMenu;
	public GameObject _garageInScene;
	public GameObject _player;

	private const string interstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private InterstitialAd ad;

	void Awake(){

		
	}
	// Use this for initialization
	void Start () {
		
				if(Advertisement.isSupported){
						
						Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
				}
		
	}

	/// <summary>
	/// AdMob calls this when the interstitial has finished loading, and it shows the ad.
	/// </summary>
	public void OnAdLoaded(object sender, System.EventArgs args){
		
		ad.Show();

	}

	public void StartMenu(){

		// Every object listed for play is activated before the menu and the garage model are
		// hidden.
		foreach (GameObject _actObj in _gameObjectsForEnabled) {
			
			_actObj.SetActive (true);
			
		}

		_mainMenu.SetActive (false);
		_garageInScene.SetActive (false);

		SoundManager._sm.PlayEmbientMusic ();

		if (Advertisement.IsReady ("video")) {
						
						Advertisement.Show ("video");
				} else {
			// Each call destroys the previous interstitial, then makes a new one and attaches its
			// handler; OnAdLoaded shows the ad created most recently.
			if (ad != null) ad.Destroy ();
			ad = new InterstitialAd(interstitial);
			
			AdRequest requestII = new AdRequest.Builder().AddTestDevice("SIMULATOR")      // Simulator.
				.AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
				.Build();
			ad.LoadAd(requestII);
			
			ad.OnAdLoaded += new System.EventHandler<System.EventArgs>(OnAdLoaded);
				}

	}

	public void exit(){
		
		Application.Quit();
		
	}

	public void clickMoreGames(){

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Game+Developer");
	}
}
