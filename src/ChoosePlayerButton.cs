using UnityEngine;
using UnityEngine.UI;

public class ChoosePlayerButton : MonoBehaviour {
    public Sprite[] playersprites;
	// Use this for initialization
	void Start ()
    {
        // A missing key reads as 0, so the sprite set in the editor stays unless player 1 was
        // picked.
        if (PlayerPrefs.GetInt("player")==1)
        {
            Button button = gameObject.GetComponent<Button>();
            button.image.sprite = playersprites[1];
         
           
        }
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
