/*
 * Blinks the attached Light: it stays off for a random 0 to 0.5 s, then turns on at intensity 8
 * for 0.1 s, and repeats without end.
 */
using UnityEngine;

public class Flash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("FlashOn", Random.Range(0f, .5f));

    }
	
    void FlashOn()
    {
        GetComponent<Light>().intensity = 8;
        Invoke("FlashOff", .1f);
    }

    void FlashOff()
    {
        GetComponent<Light>().intensity = 0;
        Invoke("FlashOn", Random.Range(0f, .5f));

    }

}
