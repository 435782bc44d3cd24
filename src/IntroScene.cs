using UnityEngine;

public class IntroScene : MonoBehaviour {

	// Sonido que se dispara al darle al botón
	public AudioClip playButtonSound;
	/// <summary>
	/// While true, Start begins sign-in and Play waits for its answer.
	/// </summary>
	private bool usingSocial = true;
	private bool hasAuthenticated = false;
	// Use this for initialization
	void Start () {
		if (usingSocial) {
			initSocialServices();
		}
		else {
			hasAuthenticated = true;
		}
		// Set to 1 on every launch, whatever value was saved before.
		PlayerPrefs.SetInt("showHelp", 1);
		PlayerPrefs.Save();
	}

	void initSocialServices() {
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate(); 
		Social.localUser.Authenticate((bool success) => {
			// Set whether or not sign-in succeeded, so Play works offline too.
			hasAuthenticated = true;
			Debug.Log("response auth:");
			Debug.Log(success);
		});
	}

	public void showLeaderBoard() {
		if(Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		} 
		else {
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate(); 
			Social.localUser.Authenticate((bool success) => {
				// Opens the leaderboard even if this sign-in fails.
				Social.ShowLeaderboardUI();
			});
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void choosePlayer() {
		Application.LoadLevel("ChooseCharacter");
	}

	public void startGame() 
	{
		// Play is ignored until the sign-in callback has answered once.
		if (hasAuthenticated) {
			GetComponent<AudioSource>().PlayOneShot(playButtonSound); // efecto de sonido al botón
			Application.LoadLevel("horaDelTe"); // carga el nivel de la demo
		}
	}
}
