/*
 * Makes this object's Image blink by switching its alpha between full and 0.6 every freq seconds,
 * timed against Time.time.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkingLight : MonoBehaviour {

    private bool isAlpha;
    private float nextTime = 0;
    public float freq = 0.2f;

	// Use this for initialization
	void Start () {
		
        
	}
	
    
	// Update is called once per frame
	void Update () {

        if (Time.time >= nextTime)
        {
            if (isAlpha)
            {
                gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                
                gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0.6f);
            }
            isAlpha = !isAlpha;
            // With freq 0.2 a full bright-to-dim cycle takes 0.4 seconds; a freq of zero flips
            // every frame.
            nextTime = Time.time + freq;
        }
	}
}
