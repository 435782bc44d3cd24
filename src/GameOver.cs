using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// clase que maneja la pantalla donde se debe reiniciar el juego despues de derrotado
/// </summary>
public class GameOver : MonoBehaviour {
    public AudioClip pressSound;
    private string LeaderBoardId = string.Empty;
	// Use this for initialization
	void Start () {
        LeaderBoardId = "LEADERBOARD_ID_PLACEHOLDER";
	    //get references to score 
        Text score= GameObject.Find("score").GetComponent<Text>();
        Text highscore = GameObject.Find("highscore").GetComponent<Text>();
        int scoreGame = PlayerPrefs.GetInt("score");
        int highscoreGame = PlayerPrefs.GetInt("highscore");
        score.text = scoreGame.ToString();
        // The high score is updated and saved before it is shown, so a new record displays at
        // once.
        if(scoreGame > highscoreGame)
        {
            highscoreGame = scoreGame;
            PlayerPrefs.SetInt("highscore", scoreGame);
            PlayerPrefs.Save();
        }
        highscore.text = highscoreGame.ToString();


         
        // google play games imprime tu puntaje en el leaderboard
        if(Social.localUser.authenticated){
            Social.ReportScore(scoreGame, LeaderBoardId, (bool success) => {
                if (!success){
                    Debug.Log("FAILED");
                }
            });
        }       
    }

    public void choosePlayer()
    {
        Application.LoadLevel("ChooseCharacter");
    }

    public void showLeaderBoard()
    {
       
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            // Play Games is activated as the Social platform before signing in, and the
            // leaderboard opens from the sign-in callback.
            GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
            GooglePlayGames.PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) =>
            {
                Social.ShowLeaderboardUI();
            });
        }
    }

    /// <summary>
    /// empieza un nuevo juego
    /// </summary>
    public void startGame()
    {
        this.GetComponent<AudioSource>().PlayOneShot(pressSound);
        // The chosen character stays in PlayerPrefs, so replay keeps it. choosePlayer goes back to
        // picking one.
        Application.LoadLevel("horaDelTe");
    }
	// Update is called once per frame
	void Update () {
		
	}
}
