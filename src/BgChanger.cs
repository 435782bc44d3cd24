/*
 * Sets this object's Image sprite to the backgrounds entry chosen by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgChanger : MonoBehaviour
{
    public Sprite[] backgrounds;

    public void setBackground(int num)
    {
        Image background = this.GetComponent<Image>();
        background.sprite = backgrounds[num];

        // Index 0 also hides the Image components on the objects named Foco1 and Foco2.
        if(num==0)
        {
            GameObject.Find("Foco1").GetComponent<Image>().enabled = false;
            GameObject.Find("Foco2").GetComponent<Image>().enabled = false;
        }
    }

    void Start ()
    {
     
    }
    // Update is called once per frame
    void Update ()
    {
    }
}
