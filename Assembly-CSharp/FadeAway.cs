/*
 * Fades a notification away. From 2.5 s after Start, each 0.05 s tick lowers the background alpha
 * by 0.05 and copies it to the text; from alpha 1, twenty ticks reach zero and destroy the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeAway : MonoBehaviour {

    public Image Background;
    public Text NotifyText;

	// Use this for initialization
	void Start () {
        InvokeRepeating("FadeToNothingness", 2.5f,.05f);   
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void FadeToNothingness()
    {
        float a = Background.color.a;
        a -=0.05f;
        Color c = Background.color;
        c.a = a;
        Background.color = c;
        c = NotifyText.color;
        c.a = a;
        NotifyText.color = c;

        if(a <=0)
        {
            Destroy(this.gameObject);
        }

    }

}
