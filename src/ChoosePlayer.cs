using UnityEngine;

public class ChoosePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void choose1()
    {
        // The value indexes GameOptions.players and the backgrounds. It is saved before the scene
        // load so the choice persists.
        PlayerPrefs.SetInt("player", 0);
        PlayerPrefs.Save();
        Application.LoadLevel("horaDelTe");
    }

    public void choose2()
    {
        PlayerPrefs.SetInt("player", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("horaDelTe");
    }
}
