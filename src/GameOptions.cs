/*
 * Persists across scene loads, spawns the player prefab picked by the saved "player" preference,
 * matches the background to it, and plays one-shot sounds through this object's AudioSource. Awake
 * drops any earlier instance, so only the newest survives.
 */
using UnityEngine;

public class GameOptions : MonoBehaviour {
    public AudioClip gameOverSound;
    public AudioClip grabBonus;
    public AudioClip blastBonus;
    public GameObject[] players;
    private int chosenPlayer;
    private static GameOptions instance;
	void Start () {
        // A missing preference defaults to 0; the index must be valid both for players and for the
        // BgChanger backgrounds.
        chosenPlayer = PlayerPrefs.GetInt("player", 0);
        Instantiate(players[chosenPlayer], new Vector3(-1.3f, -0.732f, 0), Quaternion.identity);
        BgChanger changeBG = GameObject.Find("BG").GetComponent<BgChanger>();
        changeBG.setBackground(chosenPlayer);
	}

    public void playSound(string soundName)
    {
        // Names other than bonus and blast play nothing.
        if(soundName == "bonus")
        {
            this.GetComponent<AudioSource>().PlayOneShot(grabBonus); 
        }
        if(soundName == "blast")
        {
            this.GetComponent<AudioSource>().PlayOneShot(blastBonus);
        }
    }
    public int getChosenPlayer()
    {
        return this.chosenPlayer;
    }
	// Update is called once per frame
	void Update () {
        
	}

    void Awake()
    {
        // Kept alive across scene loads; the one kept from the round before is dropped.
        if (instance != null) Destroy(instance.gameObject);
        instance = this;
        DontDestroyOnLoad(transform.gameObject);
    }

    public void playGameOver()
    {
        this.GetComponent<AudioSource>().PlayOneShot(gameOverSound);
    }

}
