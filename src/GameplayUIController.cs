/*
 * Handles the gameplay buttons. Help and pause hide the HUD and joystick, show their own canvas
 * and freeze time, and Resume undoes either of them. Next, Replay and Home load a scene after
 * updating the saved level progress or restoring timeScale.
 */
using UnityEngine;

public class GameplayUIController : MonoBehaviour {

	public Canvas pauseCanvas;
	public Canvas HUDCanvas;
	public Canvas HelpCanvas;
	public Camera JoyStick;

	int levelno;
	int unLockedLevels;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMoreGames(){
		Application.OpenURL ("market://search?q=pub:Sample Publisher");
	}

	public void OnHelp(){
		Debug.Log ("Helppressed");
		HUDCanvas.gameObject.SetActive (false);
		JoyStick.gameObject.SetActive (false);
		HelpCanvas.gameObject.SetActive (true);
		Time.timeScale = 0;
	}

	public void OnPause(){
		AdNetwork.showLeadBoltInterstitial ();
		Debug.Log ("pausepressed");
		HUDCanvas.gameObject.SetActive (false);
		JoyStick.gameObject.SetActive (false);
		pauseCanvas.gameObject.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Hides both the help and pause canvases, so this one method closes whichever of the two is
	/// open.
	/// </summary>
	public void OnResume(){
		Debug.Log ("Resumepressed");
		Time.timeScale = 1;
		HelpCanvas.gameObject.SetActive (false);
		pauseCanvas.gameObject.SetActive (false);
		HUDCanvas.gameObject.SetActive (true);
		JoyStick.gameObject.SetActive (true);
	}

	public void OnNext(){
		levelno = PlayerPrefs.GetInt ("levelNumber");
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		// Advances the level, but not past the last, 10, and makes sure it is unlocked, then reloads
		// the same gameplay scene, whose Awake resets timeScale.
		if (levelno < 10) {
			PlayerPrefs.SetInt ("levelNumber", levelno + 1);
		}
		if (unLockedLevels <= levelno) {
		    PlayerPrefs.SetInt("unlockedLevels", levelno+1);
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnReplay(){
		// timeScale persists across scene loads and the end and pause screens leave it at 0, so it
		// is reset before the reload.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnHome(){
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenuScene");
	}

	//   **********************MOBILE ****************************************

	public void OnLeft(){
	}

	public void OnRight(){
	}

	public void OnForward(){
	}

	public void OnReverse(){
	}
}
