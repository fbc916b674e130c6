/*
 * Shows a news view of the posted tweet. Start pauses the camera's music, stops the Manager clock,
 * hides the screen tagged "Active" and takes over that tag and its slot under the Canvas;
 * OnDestroy reverses each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class CNN : MonoBehaviour {

    public GameObject Handle;
    public Text TrumpTweetText;
    public Text TimeStamp;
    public GameObject Twitter;
    public GameObject MainScreen;
    public GameObject CloseButton;
    AudioSource AS;

    private void Start()
    {
        AS = Camera.main.GetComponent<AudioSource>();
        AS.Pause();
        Camera.main.GetComponent<Manager>().StopTime();
        // FindGameObjectWithTag returns only active objects, so this is the screen that spawned
        // this view; the text copy below needs that screen to hold a ComputerController.
        Handle = GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);

        gameObject.tag = "Active";
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);

        transform.localPosition = new Vector3(0, -13.65f, 0);
        transform.localScale = new Vector3(1.1632f, 2.02f, 2.405784f);
        transform.SetSiblingIndex(1);
        TrumpTweetText.text = Handle.GetComponent<ComputerController>().TwitterText.text;
        TimeStamp.text = Camera.main.GetComponent<Manager>().DT.ToString("MMM dd yyyy hh:mm tt");
        AdsController._AdsController.HideComputerBanners();
        // Update also shows the close button on any click before these ten seconds pass.
        Invoke("EnableClose", 10f);
    }

    public void EnableClose()
    {
        CloseButton.SetActive(true);
    }

    private void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            CloseButton.SetActive(true);
        }
    }

    public void OnShutdown()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        Camera.main.GetComponent<Manager>().StartTime();
        AdsController._AdsController.ShowComputerBanners();
        Handle.SetActive(true);
        AS.Play();
    }

}
