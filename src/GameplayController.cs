/*
 * Runs one level of play. Awake resets the time scale and starts a once-a-second countdown. Start
 * sets the time limit and objective text for levels 1 to 10, then types the objective onto its own
 * canvas until onOnjectiveClosed brings back the HUD and joystick. Hits arrive through
 * CivilianKilledAddition and CarKilledAddition, which update the counts and the score labels.
 * Update checks every frame whether time has run out or the level's hit counts are met, and
 * LevelFailed or LevelComplete then shows an ad, swaps in an end canvas and freezes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Holoville.HOTween;

public class GameplayController : MonoBehaviour {

	public Canvas completedCanvas;
	public Canvas failedCanvas;
	public Canvas HUDCanvas;
	public Canvas ObjectiveCanvas;
	public Camera Joystick;
	public Text TimeText;
	public Text ScoreText;
	public Text ScoreTextFail;
	public Text ScoreTextComplete;
	public Text ObjectiveText;
	public Text VKilledText; 
	public Text CKilledText; 
	private int levelno;
	private string ObjectiveString;
	private int CarKilled;
	private int CivilianKilled;
	private int TotalKilled;
	public Slider timeSlider;
	private int time = 150;
	int CurrentLevel;
	public GameObject bull;
	int CivilianTarget;
	int VehicleTarget;
	/// <summary>
	/// Being static, this counter survives scene reloads and keeps alternating ads across levels.
	/// Even values take the showChartboost branch. Starting at 2, the first end screen of the
	/// session takes that branch and the next takes the other one, whether the level was won or
	/// lost.
	/// </summary>
	static int showAds = 2;

	bool isLevelCompleted = false;
	bool isLevelFailed = false;

	// Used for initialization
	void Awake () {
		// TotalKilled is still 0 here, so all three labels read 0 until the first hit; after that
		// the two end-screen labels get a "Score : " prefix.
		ScoreText.text = (TotalKilled * 5).ToString ();
		ScoreTextFail.text = (TotalKilled * 5).ToString ();
		ScoreTextComplete.text = (TotalKilled * 5).ToString ();

		levelno = PlayerPrefs.GetInt ("levelNumber");

		// timeScale is global and end screens leave it at 0, so a fresh or reloaded level must set
		// it back to 1 before the countdown can run.
		Time.timeScale = 1;

		// Runs in scaled seconds, starting one second after load, so it stops whenever timeScale
		// is 0 but keeps counting while the objective canvas is up.
		InvokeRepeating("Timer", 1, 1);
	}

	// Use this for initialization
	void Start () {
		isLevelCompleted = false;
		CurrentLevel = PlayerPrefs.GetInt ("levelNumber");

		// Each branch sets the countdown in seconds and the objective text. Update checks the same
		// hit counts as literal numbers, so a change here must be matched there.
		if (PlayerPrefs.GetInt ("levelNumber") == 1) {
			time = 100;
			CivilianTarget = 2;
			VehicleTarget = 0;
			ObjectiveString = "Hit 2 Civilians.";
		} else if (PlayerPrefs.GetInt ("levelNumber") == 2) {
			time = 100;
			CivilianTarget = 3;
			VehicleTarget = 0;
			ObjectiveString = "Hit 3 Civilians.";
		}else if (PlayerPrefs.GetInt ("levelNumber") == 3) {
			time = 70;
			CivilianTarget = 0;
			VehicleTarget = 1;
			ObjectiveString = "Hit 1 Vehicle.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 4) {
			time = 120;
			CivilianTarget = 2;
			VehicleTarget = 1;
			ObjectiveString = "Hit 2 Civilians and 1 Vehicle.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 5) {
			time = 140;
			CivilianTarget = 2;
			VehicleTarget = 2;
			ObjectiveString = "Hit 2 Civilians and 2 Vehicles.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 6) {
			time = 165;
			CivilianTarget = 4;
			VehicleTarget = 2;
			ObjectiveString = "Hit 4 Civilians and 2 Vehicles.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 7) {
			time = 200;
			CivilianTarget = 4;
			VehicleTarget = 3;
			ObjectiveString = "Hit 4 Civilians and 3 Vehicles.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 8) {
			time = 225;
			CivilianTarget = 3;
			VehicleTarget = 4;
			ObjectiveString = "Hit 3 Civilian and 4 Vehicles.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 9) {
			time = 235;
			CivilianTarget = 6;
			VehicleTarget = 2;
			ObjectiveString = "Hit 6 Civilian and  Vehicles 2.";
		}
		else if (PlayerPrefs.GetInt ("levelNumber") == 10) {
			time = 300;
			CivilianTarget = 7;
			VehicleTarget = 5;
			ObjectiveString = "Hit 7 Civilian and 5 Vehicles.";
		}

		AdNetwork.showAdMobInterstitial ();
		StartCoroutine ("ObjectiveShow");
	}
	
	// Update is called once per frame
	void Update () {
		// Timer settles at -1 rather than 0, and the isLevelFailed check makes LevelFailed run
		// once instead of every frame after time runs out.
		if (time <= 0 && !isLevelFailed && !isLevelCompleted) {
			LevelFailed ();
		}

		// Targets are minimums, so extra hits still count; once one end screen shows, the other
		// never does.
		if (PlayerPrefs.GetInt ("levelNumber") == 1 && CivilianKilled >= 2 && !isLevelCompleted) {
			LevelComplete();	
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 2 && CivilianKilled >= 3 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 3 && CarKilled >= 1 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 4 && CarKilled >= 1 && CivilianKilled >= 2 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 5 && CarKilled >= 2 && CivilianKilled >= 2 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 6 && CarKilled >= 2 && CivilianKilled >= 4 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 7 && CarKilled >= 3 && CivilianKilled >= 4 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 8 && CarKilled >= 4 && CivilianKilled >= 3 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 9 && CarKilled >= 2 && CivilianKilled >= 6 && !isLevelCompleted) {
			LevelComplete();
		}
		if (PlayerPrefs.GetInt ("levelNumber") == 10 && CarKilled >= 5 && CivilianKilled >= 7 && !isLevelCompleted) {
			LevelComplete();
		}
	}

	void LevelComplete(){
		if (isLevelFailed) {
			return;
		}
		isLevelCompleted = true;
		if (showAds % 2 == 0) {
			AdNetwork.showChartboost ();
		} else {
			StartCoroutine (AdNetworkID_Android.ShowUnityAds ());
		}
		showAds++;
		Joystick.gameObject.SetActive (false);
		HUDCanvas.gameObject.SetActive (false);
		// Raises the unlock count only when the level just beaten is the newest unlocked one. For
		// example, with unlockedLevels 3, beating level 3 makes it 4, while beating level 1 leaves
		// it at 3.
		if (PlayerPrefs.GetInt ("unlockedLevels") == PlayerPrefs.GetInt ("levelNumber")) {
			PlayerPrefs.SetInt ("unlockedLevels", PlayerPrefs.GetInt ("unlockedLevels") + 1);
		}
		completedCanvas.gameObject.SetActive (true);	
		// Freezing time also halts the Timer invoke and physics; OnReplay and OnHome in the UI
		// controller set timeScale back to 1.
		Time.timeScale = 0;
	}

	void LevelFailed(){
		isLevelFailed = true;
		if (showAds % 2 == 0) {
			AdNetwork.showChartboost ();
		} else {
			AdNetwork.showAdMobInterstitial ();
		}
		showAds++;
		Joystick.gameObject.SetActive (false);
		HUDCanvas.gameObject.SetActive (false);
		failedCanvas.gameObject.SetActive (true);	
		Time.timeScale = 0;
	}

	void Timer () {
		// Decrements only while time is 0 or more, so the value stops at -1, which the label then
		// shows.
		if (time >= 0) {		
			time--;
			TimeText.text = time.ToString ();
		}
	}

	public void CivilianKilledAddition(){
		CivilianKilled = CivilianKilled+1;
		Debug.Log ("levelno = " +  PlayerPrefs.GetInt ("levelNumber").ToString());
		Debug.Log ("killed = " + CivilianKilled.ToString());
		// Score is 5 per hit of either kind; for example, 2 civilians and 1 car give a total of 3
		// and a score of 15.
		TotalKilled = CivilianKilled + CarKilled;
		CKilledText.text = CivilianKilled.ToString ();
		ScoreText.text = (TotalKilled * 5).ToString ();
		ScoreTextFail.text = "Score : " + (TotalKilled * 5).ToString ();
		ScoreTextComplete.text = "Score : " + (TotalKilled * 5).ToString ();
	}

	public void CarKilledAddition(){
		CarKilled = CarKilled+1;
		Debug.Log ("levelno = " +  PlayerPrefs.GetInt ("levelNumber").ToString());
		Debug.Log ("killed = " + CarKilled.ToString());
		TotalKilled = CivilianKilled + CarKilled;
		VKilledText.text = CarKilled.ToString ();
		ScoreText.text = (TotalKilled * 5).ToString ();
		ScoreTextFail.text = "Score : " + (TotalKilled * 5).ToString ();
		ScoreTextComplete.text = "Score : " + (TotalKilled * 5).ToString ();	
	}

	IEnumerator ObjectiveShow(){
		Joystick.gameObject.SetActive (false);
		HUDCanvas.gameObject.SetActive (false);
		ObjectiveCanvas.gameObject.SetActive (true);
		ObjectiveText.text = null;
		// Appends one character every 0.1 seconds, so the 16-character "Hit 2 Civilians." takes
		// 1.6 seconds to appear in full.
		for (int i = 0; i < ObjectiveString.Length; ++i) {
			yield return new WaitForSeconds (0.1f);
			ObjectiveText.text += ObjectiveString [i];
		}
	}

	/// <summary>
	/// Restores the HUD and joystick that ObjectiveShow hid; the countdown has been running the
	/// whole time and is left as it is.
	/// </summary>
	public void onOnjectiveClosed(){
		ObjectiveCanvas.gameObject.SetActive (false);
		Joystick.gameObject.SetActive (true);
		HUDCanvas.gameObject.SetActive (true);
	}
}
