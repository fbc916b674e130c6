/*
 * Plays an intro sequence. SwitchTheme swaps the music, plays a voice clip and shows RF; ten
 * seconds later it shows the next object, and ten seconds after that it reveals the play button,
 * which loads the "Main2" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroAnimationController : MonoBehaviour {

    public AudioClip SovietTheme;
    public AudioClip ImReallyRich;

    public AudioSource AS;

    public GameObject RF;
    public GameObject Putin;
    public GameObject PlayButton;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Any click reveals the play button at once, skipping the timed sequence.
        if(Input.GetMouseButtonDown(0))
        {
            PlayButtonActivate();
        }

    }

    void SayImRich()
    {
        AudioSource.PlayClipAtPoint(ImReallyRich, Camera.main.transform.position);
    }

    void SwitchTheme()
    {
        AS.clip = SovietTheme;
        SayImRich();
        AS.Play();
        RF.SetActive(true);
        Invoke("ActivatePutin", 10);
    }

    void ActivatePutin()
    {
        Putin.SetActive(true);
        Invoke("PlayButtonActivate", 10);
    }

    void PlayButtonActivate()
    {
        PlayButton.SetActive(true);
    }

    public void OnPlay()
    {
        SceneManager.LoadScene("Main2");
    }

}
