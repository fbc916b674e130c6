/*
 * Runs a stacked screen with an energy bar. It serves as a workout room, or as a chamber whose
 * energy drains on its own when the clone is named "Senate(Clone)". Workouts drain energy quickly
 * while adding health, then force a rest that refills it. In the chamber, reaching zero swaps
 * Floor for Outside and lowers approval. OnReturn destroys the screen and restores the one it hid.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gym : MonoBehaviour {

    public GameObject Handle;

    public Text RyanText;

    public float Energy;
    public Image EnergyImage;

    public GameObject Floor;
    public GameObject Outside;

    AudioSource AS;

    // Use this for initialization
    void Start () {
        AS = Camera.main.GetComponent<AudioSource>();
        AS.Pause();
        Handle = GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);

        gameObject.tag = "Active";
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);

        transform.localPosition = new Vector3(0, 8f, 0);
        transform.localScale = new Vector3(.713f, .92941f, 1f);
        transform.SetSiblingIndex(1);

        Energy = 100;

        if(this.name == "Senate(Clone)")
        {
            InvokeRepeating("OnPissOffSenate", 0, .5f);
        }
    }

    // Update is called once per frame
    void Update () {
        
    }

    public void onWorkout(string s)
    {
        // Cancels every pending invoke, including an unfinished rest, so a workout resumes from
        // the current energy.
        CancelInvoke();
        RyanText.text = "Yeah work out that " + s +"!";
        // Each Workout call removes 1 energy and adds 0.01 health, so draining a full bar of 100
        // yields 1 health.
        InvokeRepeating("Workout", .005f, .005f);

    }

    public void OnReturn()
    {
        Destroy(this.gameObject);
        Handle.SetActive(true);
        AdsController._AdsController.ShowInterstitial();
        AS.Play();
    }

    void Workout()
    {
        Energy--;
        EnergyImage.fillAmount = Energy / 100;
        OvalOfficeController.OOC.IncreaseHealth(.01f);
        // The colour runs from green at 100 energy, through (0.5, 0.5, 0) at 50, to red at 0.
        EnergyImage.color = new Color(1 - 1f * (Energy / 100f), 1 * (Energy / 100f), 0);

        if (Energy <= 0)
        {
            CancelInvoke();
            // Each 0.05 s tick adds 0.5 energy, so refilling from 0 takes 200 ticks, about 10
            // seconds.
            InvokeRepeating("RestoreEnergy", .05f, .05f);
            RyanText.text = "You feel winded! You ought to rest.";
        }

    }

    void RestoreEnergy()
    {
        Energy += .5f;
        EnergyImage.fillAmount = Energy / 100;
        EnergyImage.color = new Color(1 - 1f * (Energy / 100f), 1 * (Energy / 100f), 0);

        if (Energy >= 100)
        {
            CancelInvoke();
        }
    }

    public void Legislate(string s)
    {
        RyanText.text = s;
        OvalOfficeController.OOC.DecreaseStress(5);
        CancelInvoke("OnPissOffSenate");
        // Restarts the drain at twice the starting rate: one energy every 0.25 s instead of every
        // 0.5 s.
        InvokeRepeating("OnPissOffSenate", 0, .25f);
        CancelInvoke("ReturnToChatter");
        // Replacing any pending reset means the label returns to idle chatter two seconds after
        // the latest call.
        Invoke("ReturnToChatter", 2f);
    }

    void OnPissOffSenate()
    {
        Energy--;
        EnergyImage.fillAmount = Energy / 100;
        EnergyImage.color = new Color(1 - 1f * (Energy / 100f), 1 * (Energy / 100f), 0);

        if(Energy <=0)
        {
            CancelInvoke();
            Floor.SetActive(false);
            Outside.SetActive(true);
            OvalOfficeController.OOC.DecreaseApprovalRating(2);
        }
    }

    void ReturnToChatter()
    {
        RyanText.text = "*Idle chatter*";
    }



}
