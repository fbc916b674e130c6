/*
 * Runs the computer or cellphone screen. It hides the current "Active" screen, takes its place
 * under the Canvas, shows ad banners, and every five seconds applies score, stress and health
 * changes to OvalOfficeController.OOC. Buttons toggle the Twitter, email and launch-code panels.
 * Posting a non-empty tweet spawns the CNN view, which hides this screen until that view closes.
 * On destruction the previously hidden screen is shown again and the game clock restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComputerController : MonoBehaviour {

    public GameObject Handle;
    public Text ApprovalText;
    public GameObject Twitter;
    public GameObject MainScreen;
    public InputField TwitterText;

    public GameObject CNN;
    public GameObject Nuke;
    public Text LaunchCode;

    public GameObject Emails;

    public AudioClip NuclearSiren;

    // Use this for initialization
    void Start () {
        GetComponent<AudioSource>().Play();
        // This lookup runs before this object takes the tag, so it returns the screen being
        // replaced.
        Handle = GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);

        gameObject.tag = "Active";
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);

        transform.localPosition = new Vector3(0, -15, 0);
        transform.localScale = new Vector3(1.1434f, 2.035261f, 1.048688f);
        transform.SetSiblingIndex(1);

        AdsController._AdsController.ShowComputerBanners();

        if(this.gameObject.name.Contains("Cellphone"))
        {
            AdsController._AdsController.Cellphone();
        }
        else
        {
            // For a rating of 57 this shows "Approval Rating", then "%57" on the next line.
            ApprovalText.text = "Approval Rating\n" + "%" + OvalOfficeController.OOC.ApprovalRating.ToString();
        }

        InvokeRepeating("TrumpHealthUpdate", 5, 5);
    }

    private void OnEnable()
    {
        // OnEnable also runs when the CNN view reactivates this screen, so the posted tweet is
        // cleared each time the screen comes back.
        TwitterText.text = string.Empty;
        if (this.gameObject.name.Contains("Cellphone"))
        {
            AdsController._AdsController.Cellphone();
        }
    }

    public void OnTwitter()
    {
        Twitter.SetActive(!Twitter.activeInHierarchy);
        GetComponent<AudioSource>().Stop();
    }

    public void OnTweet()
    {
        if(TwitterText.text.Length != 0)
        {
            // Closes the Twitter panel before the CNN view is created; that view's Start then
            // hides this whole screen.
            OnTwitter();

            Instantiate(CNN);
            OvalOfficeController.OOC.DecreaseStress(10);
            OvalOfficeController.OOC.ApprovalRating--;
            ApprovalText.text = "Approval Rating\n" + "%" + OvalOfficeController.OOC.ApprovalRating.ToString();
        }
    }

    public void OnShutdown()
    {
        AdsController._AdsController.HideComputerBanners();
        Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so this call still runs, and OnDestroy
        // then restores the previous screen.
        AdsController._AdsController.ShowInterstitial();
    }

    private void OnDestroy()
    {
        Handle.SetActive(true);
        OvalOfficeController.OOC.TimeManager.StartTime();
        
    }

    public void OnNuke()
    {
        Nuke.SetActive(!Nuke.activeInHierarchy);
        if(Nuke.activeInHierarchy)
        {
            GetComponent<AudioSource>().clip = NuclearSiren;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    public void OnClearNukeCode()
    {
        LaunchCode.text = string.Empty;
    }

    public void OnNukeEnter()
    {
        LaunchCode.text = "You were actually never given the launch codes";
    }

    public void OnNukeClear()
    {
        LaunchCode.text = string.Empty;
    }

    public void AddToNukeCode(string s)
    {
        LaunchCode.text += s;
    }

    public void OnEmails()
    {
        Emails.SetActive(!Emails.activeInHierarchy);
        GetComponent<AudioSource>().Stop();
    }

    void TrumpHealthUpdate()
    {
        // Adds the natural log of the approval rating, so a rating of 50 adds about 3.91 to Score.
        OvalOfficeController.OOC.Score += Mathf.Log(OvalOfficeController.OOC.ApprovalRating);
        // Asks for an increase of 10% of current stress plus 1, for example 3 at a stress of 20;
        // the next line reads Stress after this call has run.
        OvalOfficeController.OOC.IncreaseStress(OvalOfficeController.OOC.Stress * .1f + 1);
        OvalOfficeController.OOC.DecreaseHealth(OvalOfficeController.OOC.Stress /10);
    }


}
