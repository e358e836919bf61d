using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

	public Canvas exitCanvas;

	void Awake(){
		AdNetwork.loadAdNetwork ();
		AdNetworkID_Android.InitializeUnityAds(false);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// GetKeyDown is true only in the frame the key goes down, so a held Escape asks for one ad.
		if ( Input.GetKeyDown( KeyCode.Escape ) ){
			AdNetwork.showChartboost ();
			exitCanvas.gameObject.SetActive(true);
		}
	}

	public void OnPlay () {
		Application.LoadLevel ("LevelSelectionScene");

	}

	public void OnMoreGames () {
		Application.OpenURL ("market://search?q=pub:Sample Publisher");
	}

	public void OnRateUs () {
		Application.OpenURL ("market://details?id=com.example.game");
	}

	public void OnExit () {
		AdNetwork.showChartboost ();
		exitCanvas.gameObject.SetActive (true);
	}

	public void OnSettings(){
	}

	public void OnYes(){
		Application.Quit ();
	}

	public void OnNo(){
		exitCanvas.gameObject.SetActive (false);
	}
}
