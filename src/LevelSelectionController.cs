using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level picker: hides the lock on each unlocked level and only lets unlocked levels be loaded.
/// </summary>
public class LevelSelectionController : MonoBehaviour {

	public GameObject gameLevels;
	public int totalGameLevels;
	int unLockedLevels;

	// Use this for initialization
	void Start () {
		StartCoroutine (AdNetworkID_Android.ShowUnityAds ());
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		// A fresh install reads 0, so level 1 is always unlocked.
		if (unLockedLevels == 0) {
		    PlayerPrefs.SetInt ("unlockedLevels", 1);
		}
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		// Starts at child 1 because child 0 is level 1, which is never locked; this assumes child
		// order matches level order. Beating the last level unlocks one more than there are.
		for (int i=1; i<unLockedLevels && i<totalGameLevels; ++i) {
            gameLevels.transform.GetChild (i).FindChild ("Lock").gameObject.SetActive (false);		
		}	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnLevelClick (int levelNo) {
		if (levelNo <= unLockedLevels) {
			PlayerPrefs.SetInt ("levelNumber", levelNo);
			Application.LoadLevel ("GamePlayScene");
			
		}
	}

	public void OnBackClick () {
		Application.LoadLevel ("MainMenuScene");
	}
}
