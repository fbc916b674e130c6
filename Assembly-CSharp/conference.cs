/*
 * Runs the speech minigame. Start pauses the main camera's music, hides the object tagged Active
 * and spawns a random word button every half second. Words clicked through SpeechSpawn.Say append
 * their term to the speech, and after ten words the end button appears. FinishSpeech is pressed
 * twice: the first press stops spawning, shows the archived text and clears leftover words; the
 * second applies the stat changes, shows an interstitial and restores the hidden object and the
 * music.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class conference : MonoBehaviour
{

    public GameObject Handle;
    public List<string> Terms = new List<string>();
    public string TotalSpeech;
    public Text TotalSpeechText;
    public Text DocumentText;
    public Text FinishSpeechButtonText;
    private int counter;
    private bool isFinished;
    public Button TextButton;
    public GameObject EndSpeech;
    public GameObject Archives;
    public GameObject room;
    private AudioSource AS;

    // Use this for initialization
    void Start()
    {
        AS = Camera.main.GetComponent<AudioSource>();
        AS.Pause();
        InvokeRepeating("ProduceText", 0f, 0.5f);
        // Kept in Handle so that the second FinishSpeech press can show this object again.
        Handle = GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ProduceText()
    {
        Button button = Instantiate(TextButton);
        // The button stores the index rather than the text, so AddToSpeech reads the same entry
        // from Terms.
        int index = Random.Range(0, Terms.Count);
        button.GetComponent<SpeechSpawn>().i = index;
        button.GetComponentInChildren<Text>().text = Terms[index];
        button.gameObject.SetActive(true);
    }

    public void AddToSpeech(int i)
    {
        if (!isFinished)
        {
            // Terms are concatenated as they are, with no separator added.
            TotalSpeech += Terms[i];
            TotalSpeechText.text = TotalSpeech;
            counter++;
        }

        // counter starts at 0, so the end button shows from the tenth added word on; the check
        // also runs after finishing.
        if (counter > 9)
        {
            EndSpeech.SetActive(true);
        }
    }

    public void FinishSpeech()
    {
        // An active room marks the first press.
        if (room.activeInHierarchy)
        {
            CancelInvoke();
            isFinished = true;
            room.SetActive(false);
            Archives.SetActive(true);
            DocumentText.text = TotalSpeech;
            FinishSpeechButtonText.text = "Return";
            GameObject[] objects = GameObject.FindGameObjectsWithTag("SpeechElement");
            foreach (GameObject o in objects)
            {
                Destroy(o);
            }
        }
        else
        {
            // Second press: removes three quarters of stress, so 40 becomes 10, and costs 3
            // approval, which can end the game through DecreaseApprovalRating.
            OvalOfficeController.OOC.DecreaseStress(OvalOfficeController.OOC.Stress * (0.75f));
            OvalOfficeController.OOC.DecreaseApprovalRating(3f);
            Destroy(gameObject);
            AdsController._AdsController.ShowInterstitial();
            Handle.SetActive(true);
            AS.Play();
        }

    }

}
