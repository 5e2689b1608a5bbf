/*
 * Calls GameConfigs' ad routine on start, then loads the scene held in Levelname.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public static string Levelname;

	void Start () {
		GameConfigs.mee.ShowAd();
		Application.LoadLevel(Levelname);
	}
}
