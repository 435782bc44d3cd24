using UnityEngine;

/// <summary>
/// clase del jugador: lleva el puntaje de la ronda, el super poder y la patada
/// </summary>
public class playerController : MonoBehaviour {

    private int score = 0;
    private Vector2 colliderSize;
    private GameOptions options;
    private PressedCheck kickButton;

	// Use this for initialization
	void Start () {
        // Each new player starts the round at 0, so GameOver shows this round's score.
        increaseScore(0);
        colliderSize = GetComponent<BoxCollider2D>().size;
        options = FindObjectOfType<GameOptions>();
        kickButton = FindObjectOfType<PressedCheck>();
	}

	// Update is called once per frame
	void Update () {
        // PlayerAnimation.kick drops the presses that come outside Idle.
        if (kickButton.isPressed)
        {
            GetComponent<PlayerAnimation>().kick();
        }
	}

    public void increaseScore(int points)
    {
        score += points;
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// gana (true) o gasta (false) el super poder
    /// </summary>
    public void superPower(bool active)
    {
        options.playSound(active ? "bonus" : "blast");
    }

    /// <summary>
    /// the kick clip widens the collider; its goIdle event puts it back
    /// </summary>
    public void shrinkCollider()
    {
        GetComponent<BoxCollider2D>().size = colliderSize;
    }
}
