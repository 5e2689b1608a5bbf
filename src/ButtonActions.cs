/*
 * Handlers for UI buttons that change scenes, page the level list and start Google Play purchases.
 * Most scene changes set the static Loading.Levelname and then load the "Loading" scene, so the
 * name must be assigned first. The level and theme buttons read "TotalLevelsUnlocked" from
 * PlayerPrefs. GetInt returns 0 when the key is missing, so only Level1 and the beach theme
 * respond at first. Purchase and restore calls only send requests, and their results reach the
 * AndroidInApps event handlers.
 */
using UnityEngine;

public class ButtonActions : MonoBehaviour{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void MenuPlay(){
		Loading.Levelname="ThemeSelection";
		Application.LoadLevel("Loading");
	}
	
	public void Store(){
		Application.LoadLevel("Store");
	}
	
	public void More(){
		GameConfigs.mee.ShowMoreGames();
		Debug.Log("More games here");
	}
	
	public void Home(){
		Loading.Levelname="Menu";
		Application.LoadLevel("Loading");
	}
	
	public void BeachTheme(){
		Loading.Levelname="LevelSelection";
		Application.LoadLevel("Loading");
	}
	
	public void UnderwaterTheme(){
		// The underwater theme needs at least 3 unlocked levels, and below that the press does
		// nothing.
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=3){
		Loading.Levelname="UnderWaterScene";
		Application.LoadLevel("Loading");
		}
	}
	
	public void LvlSelNext(){
		GameObject _levels=GameObject.Find("Levels");
		Debug.Log("xval="+_levels.transform.localPosition.x);
		// The exact comparison means the panel pages only while resting at 0. During the 0.5 s
		// tween x lies in between, so extra presses are ignored.
		if(_levels.transform.localPosition.x==0f)
				iTween.MoveBy (_levels, iTween.Hash ("x", -400, "time", 0.5f,"easetype",iTween.EaseType.linear));
	}
	
	public void LvlSelPrev(){
		GameObject _levels=GameObject.Find("Levels");
		Debug.Log("xval="+_levels.transform.localPosition.x);
		// This undoes LvlSelNext: it moves the panel from -400 back to 0.
		if(_levels.transform.localPosition.x==-400f)
				iTween.MoveBy (_levels, iTween.Hash ("x", 400, "time", 0.5f,"easetype",iTween.EaseType.linear));
	}
	
	public void Level1(){
		// CurrentLevel is saved before the load so the level scene can read it.
		PlayerPrefs.SetInt("CurrentLevel",1);
		Loading.Levelname="Level_Start";
		Application.LoadLevel("Loading");
	}
	
	public void Level2(){
		// For example, with TotalLevelsUnlocked at 2 this opens Level2, but Level3 still ignores
		// presses. The unlock purchase sets it to 5, which opens every level.
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=2){
		PlayerPrefs.SetInt("CurrentLevel",2);
		Loading.Levelname="Level2";
		Application.LoadLevel("Loading");
		}
	}
	
	public void Level3(){
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=3){
		PlayerPrefs.SetInt("CurrentLevel",3);
		Loading.Levelname="Level3";
		Application.LoadLevel("Loading");
		}
	}
	
	public void Level4(){
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=4){
		PlayerPrefs.SetInt("CurrentLevel",4);
		Loading.Levelname="Level4";
		Application.LoadLevel("Loading");
		}
	}
	
	public void Level5(){
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=5){
		PlayerPrefs.SetInt("CurrentLevel",5);
		Loading.Levelname="Level5";
		Application.LoadLevel("Loading");
		}
	}
	
	public void NoAds(){
		Prime31.GoogleIAB.purchaseProduct( "com.robot.shark.transform.noads");
		Debug.Log("No Ads here");
	}
	
	public void Restore(){
		// A restore is the same inventory query AndroidInApps runs at start, and it sets the flags
		// again for owned products.
		string[] skus = { "com.robot.shark.transform.noads", "com.robot.shark.transform.unlocklevels" };
		Prime31.GoogleIAB.queryInventory( skus );
		Debug.Log("Restore here");
	}
	
	public void UnlockAllLevels(){
		Prime31.GoogleIAB.purchaseProduct( "com.robot.shark.transform.unlocklevels");
		Debug.Log("unlock all levels here");
	}
}
