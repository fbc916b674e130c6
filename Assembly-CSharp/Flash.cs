using UnityEngine;

public class Flash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        float n = Random.Range(0f,.5f);
        Invoke("FlashOn",n);

    }
	
    void FlashOn()
    {
        GetComponent<Light>().intensity = 8;
        Invoke("FlashOff", .1f);
    }

    void FlashOff()
    {
        GetComponent<Light>().intensity = 0;
        float n = Random.Range(0f, .5f);
        Invoke("FlashOn", n);

    }

}
