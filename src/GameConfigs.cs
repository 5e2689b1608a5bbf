/*
 * Keeps one object alive across scenes that requests an AdMob interstitial, then loads the Menu
 * scene and decides when ads appear. Ads are skipped when NoAdsBuy is 1, and on the first ShowAd
 * call after a fresh install.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Prime31;


public class GameConfigs : MonoBehaviour
{
	////All stored variables// 
	public static bool LoadedNextScene=false;
	bool needMenuAd = false;
	int ourad = 0;

	//* Used for singleton assignment

	public static GameConfigs mee = null;

	void Awake(){
		DontDestroyOnLoad (this.gameObject);
		mee=this;
	}
	


	////Run At start///

	// Use this for initialization

	void Start () {

		Invoke ("RequestAdmob", 0.2f);
		Invoke ("LoadMenu", 0.5f);
		if (!PlayerPrefs.HasKey ("isFirstTimeLaunch")) {
			PlayerPrefs.SetInt ("isFirstTimeLaunch", 1);
		}

	}
		

	public void ShowMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
	}

	void LoadMenu(){
		
		Application.LoadLevel ("Menu");

	}

	void RequestAdmob(){

		if (PlayerPrefs.GetInt ("NoAdsBuy") != 1) {
			AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
		}
	}

	public void ShowAd(){
		Debug.Log("in  Show ad...");


		// isFirstTimeLaunch stays 1 until ShowAd has run once, so that call shows nothing; Unity
		// Ads is the fallback when no interstitial is ready.
		if (PlayerPrefs.GetInt ("isFirstTimeLaunch") != 1 && PlayerPrefs.GetInt ("NoAdsBuy") != 1) {
			if (AdMobAndroid.isInterstitalReady ()) {
				AdMobAndroid.displayInterstital ();
				// Queues a new interstitial request 120 seconds after displaying one.
				Invoke ("RequestAdmob", 120);
			} else {
				Advertisement.Show ();
			}

		}
		PlayerPrefs.SetInt ("isFirstTimeLaunch", 2);
	}
}
