/*
 * Runs the main office scene. On start it loads or creates a five-value stats file, then keeps
 * approval, score, health and stress within their ranges while scene buttons spawn overlays or
 * notifications. The isClickable flag works as a modal lock: opening an overlay such as the phone,
 * stereo or action panel turns it off, and that overlay's close path turns it back on. A repeating
 * ten-second timer adds score, raises stress and drains health according to stress. Approval
 * falling to zero, or three presses of one button, saves the stats and loads the escape scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class OvalOfficeController : MonoBehaviour
{

    /// <summary>
    /// Static handle that spawned overlays such as Phone, Stereo and conference use to reach the
    /// controller; Start assigns the scene instance to it.
    /// </summary>
    public static OvalOfficeController OOC = new OvalOfficeController();

    public GameObject Advisors;
    public GameObject AdvisorTalk;
    public GameObject TakeAction;
    public GameObject Notification;
    public GameObject Weekend;
    public AudioSource AS;
    public AudioClip FakeNews;
    public AudioClip Steam;
    public AudioClip ServantBell;
    public List<AudioClip> Trumpisms = new List<AudioClip>();
    /// <summary>
    /// Modal lock, true while no overlay is open. Most handlers do nothing while it is false, and
    /// ToggleIsClickable only flips it, so every open has to be paired with exactly one close.
    /// </summary>
    public bool isClickable;
    public GameObject Computer;
    public GameObject Cellphone;
    public GameObject Gym;
    public GameObject Stereo;
    /// <summary>
    /// IncreaseApprovalRating caps this at 100; when DecreaseApprovalRating takes it to zero or
    /// below, the session ends.
    /// </summary>
    public float ApprovalRating;
    public float Score;
    /// <summary>
    /// Capped at 100; when it falls to zero it refills to 100, at the cost of 5 approval and half
    /// the stress.
    /// </summary>
    public float Health;
    /// <summary>
    /// Kept between 0 and 100 by IncreaseStress and DecreaseStress.
    /// </summary>
    public float Stress;
    public GameObject Phone;
    /// <summary>
    /// The single overlay opened by a toggle handler, kept so that PlayTrumpQuote, OnPhone or
    /// OnStereo can destroy it on a later press.
    /// </summary>
    public GameObject CurObj;
    public GameObject Servant;
    public Text TVText;
    public List<Sprite> TVSprites = new List<Sprite>();
    public List<string> TVStrings = new List<string>();
    public ParticleSystem AngerClouds;
    /// <summary>
    /// Presses left on the button handled by OnRussiaButton before the session ends; reset to 3 on
    /// every Start.
    /// </summary>
    private int RussiaCounter;
    public Image HealthBar;
    /// <summary>
    /// Position in the TV cycle: 0 means the screen is off, and 1 to TVSprites.Count selects sprite
    /// and caption TVindex minus 1.
    /// </summary>
    private int TVindex;
    public Image TVimage;
    public Manager TimeManager;
    /// <summary>
    /// Day number, stored as the fifth value of the stats file.
    /// </summary>
    public int day;

    // Use this for initialization
    void Start()
    {
        // Asks the ads controller for an interstitial at scene start, ahead of the
        // ShowInterstitial calls made when a day or a speech ends.
        AdsController._AdsController.RequestInterstitial();

        OOC = this;
        isClickable = true;
        // Plays a fixed entry at scene start, so Trumpisms must hold at least seven clips.
        AS.clip = Trumpisms[6];
        AS.Play();
        TVindex = 0;

        //load progress
        string path = System.IO.Path.Combine(Application.persistentDataPath, "Stats");

        // The file holds one value per line in the order approval, score, health, stress, day,
        // which matches SaveStats; both float.Parse here and ToString there use the current
        // culture.
        if (System.IO.File.Exists(path))
        {
            string[] arr = System.IO.File.ReadAllLines(path);
            ApprovalRating = float.Parse(arr[0]);
            Score = float.Parse(arr[1]);
            Health = float.Parse(arr[2]);
            Stress = float.Parse(arr[3]);
            day = int.Parse(arr[4]);
        } //If file does not exist, create it and add initial data
        else
        {
            // First launch: writes the defaults to disk and mirrors them in the fields.
            System.IO.File.WriteAllLines(path, new string[]{"50", "0", "100", "0", "1"});
            ApprovalRating = 50f;
            Score = 0f;
            Health = 100f;
            Stress = 0f;
            day = 1;
        }

        //initialize values
        RussiaCounter = 3;

        //set repeating health function
        InvokeRepeating("TrumpHealthUpdate", 10, 10f);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Overwrites the stats file in the same five-value order that Start reads. It runs before the
    /// escape scene loads, so RussiaEscape can build the final score from the second and fifth
    /// values.
    /// </summary>
    public void SaveStats()
    {
        string[] v = new string[]{ApprovalRating.ToString(), Score.ToString(), Health.ToString(), Stress.ToString(), day.ToString()};
        string path = System.IO.Path.Combine(Application.persistentDataPath, "Stats");
        System.IO.File.WriteAllLines(path, v);
    }

    /// <summary>
    /// Fills the shared AdvisorTalk panel from child i of Advisors: its sprite, its object name, a
    /// random NewsToReport entry, and its praise and fired responses. Integer Random.Range excludes
    /// the upper bound, so rand is a valid index, but an empty NewsToReport list throws. It leaves
    /// isClickable unchanged.
    /// </summary>
    public void OnAdvisorClick(int i)
    {
        if(isClickable)
        {
            DecreaseStress(0.1f);
            AdvisorTalk.GetComponent<AdvisorTalk>().AdvisorIcon.sprite = Advisors.transform.GetChild(i).GetComponent<Image>().sprite;
            AdvisorTalk.GetComponent<AdvisorTalk>().AdvisorName.text = Advisors.transform.GetChild(i).name;
            int rand = UnityEngine.Random.Range(0, Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().NewsToReport.Count);
            AdvisorTalk.GetComponent<AdvisorTalk>().AdvisorText.text = Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().NewsToReport[rand];
            AdvisorTalk.GetComponent<AdvisorTalk>().Praises = Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().PraiseResponses;
            AdvisorTalk.GetComponent<AdvisorTalk>().FiredResponses = Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().FiredResponses;
            AdvisorTalk.SetActive(true);
        }
    }

    public void ToggleIsClickable()
    {
        isClickable = !isClickable;
    }

    /// <summary>
    /// Always plays a random clip, then acts as a toggle. When unlocked, it spawns a TakeAction
    /// copy and locks clicks, unless the TakeAction template itself is active. When locked, it
    /// destroys whatever CurObj holds and unlocks, so it also closes a phone or stereo opened
    /// elsewhere.
    /// </summary>
    public void PlayTrumpQuote()
    {
        AS.clip = Trumpisms[UnityEngine.Random.Range(0, Trumpisms.Count)];
        AS.Play();
        if(isClickable)
        {
            if(!TakeAction.activeInHierarchy)
            {
                CurObj = Instantiate(TakeAction);
                ToggleIsClickable();
            }

        }else if(CurObj != null)
        {
            Destroy(CurObj);
            ToggleIsClickable();
        }
    }

    /** POTUS STATS **/
    public void IncreaseHealth(float f)
    {
        Health += f;

        // The bar shows health lost, not health left: at Health 75 the fill is 0.25.
        HealthBar.fillAmount = (100 - Health) / 100f;

        if(Health > 100f)
        {
            Health = 100f;
        }
    }

    public void DecreaseHealth(float f)
    {
        Health -= f;

        HealthBar.fillAmount = (100 - Health) / 100f;

        // Reaching zero is not fatal: health refills to 100, the bar empties, approval drops by 5
        // and stress is halved, so stress 60 becomes 30.
        if(Health <= 0f)
        {
            DecreaseApprovalRating(5f);
            Health = 100f;
            HealthBar.fillAmount = (100 - Health) / 100f;
            DecreaseStress(Stress/2f);
        }
    }

    public void IncreaseStress(float f)
    {
        Stress += f;

        if(Stress > 100f)
        {
            Stress = 100f;
        }
    }

    public void DecreaseStress(float f)
    {
        Stress -= f;

        if(Stress <= 0f)
        {
            Stress = 0f;
        }
    }


    public void IncreaseApprovalRating(float f)
    {
        ApprovalRating += f;

        if (ApprovalRating >= 100f)
        {
            ApprovalRating = 100f;
        }


    }

    /// <summary>
    /// There is no lower clamp. At zero or below, stats are saved and the escape scene loads, which
    /// ends this office session.
    /// </summary>
    public void DecreaseApprovalRating(float f)
    {
        ApprovalRating -= f;

        if (ApprovalRating <= 0)
        {
            SaveStats();
            SceneManager.LoadScene("RussiaEscape");
        }

    }


    /** HEALTH BASED ACTIONS **/
    public void OnNewspaper()
    {

        // The newspaper only costs 10 stress and shows a notification under this object's parent.
        if (isClickable)
        {
            
            AS.clip = FakeNews;
            AS.Play();

            GameObject noti = Instantiate(Notification);
            noti.GetComponentInChildren<Text>().text = "Trump doesn't read";
            noti.transform.SetParent(transform.parent);
            noti.SetActive(true);
            IncreaseStress(10f);
        }
    }

    /** STRESS BASED ACTIONS **/
    public void OnExitSign()
    {
        
        if(isClickable)
        {
            Debug.Log(Camera.main.GetComponent<Manager>().DT.Hour);
            // Leaving is refused before hour 17 of the Manager clock on the main camera, and each
            // refusal adds 1 stress; from hour 17 on, an interstitial is shown and Manager.NextDay
            // takes over.
            if (Camera.main.GetComponent<Manager>().DT.Hour < 17)
            {

                GameObject noti = Instantiate(Notification);
                noti.GetComponentInChildren<Text>().text = "It's not 5PM yet";
                noti.transform.SetParent(transform.parent);
                noti.SetActive(true);

                IncreaseStress(1f);
            }
            else
            {
                AdsController._AdsController.ShowInterstitial();
                Camera.main.GetComponent<Manager>().NextDay();
            }
        }
        
    }

    /// <summary>
    /// Spawns the computer overlay without locking clicks, switches the Manager to double speed
    /// through Start2XTime, and clears and stops the anger clouds.
    /// </summary>
    public void BootComputer()
    {
        if (isClickable)
        {
            TimeManager.Start2XTime();
            GameObject comp = Instantiate(Computer);
            comp.SetActive(true);
            AngerClouds.Clear();
            AngerClouds.Stop();
        }

    }

    /// <summary>
    /// Toggle for the phone overlay. It opens the phone and locks clicks, or, when locked, closes
    /// CurObj only if its name contains Phone; Instantiate names a copy after its source with
    /// (Clone) appended, so the prefab's name must contain Phone.
    /// </summary>
    public void OnPhone()
    {
        if (isClickable)
        {
            ToggleIsClickable();
            CurObj = Instantiate(Phone);

        }
        else if(CurObj != null)
        {
            if(CurObj.name.Contains("Phone"))
            {
                Destroy(CurObj);
                ToggleIsClickable();
            }
        }
    }

    /// <summary>
    /// Same toggle as OnPhone, matched on Stereo; the Stereo component also closes itself and
    /// unlocks after a track is picked.
    /// </summary>
    public void OnStereo()
    {
        if(isClickable)
        {
            ToggleIsClickable();
            CurObj = Instantiate(Stereo);

        }
        else if(CurObj != null)
        {
            if(CurObj.name.Contains("Stereo"))
            {
                Destroy(CurObj);
                ToggleIsClickable();
            }
        }
    }

    /// <summary>
    /// Same as BootComputer, without the change of time speed.
    /// </summary>
    public void OnCellphone()
    {
        if(isClickable)
        {
            GameObject cell = Instantiate(Cellphone);
            cell.SetActive(true);
            AngerClouds.Clear();
            AngerClouds.Stop();
        }
    }

    /// <summary>
    /// Each call advances TVindex. With N sprites, values 1 to N show entry TVindex minus 1, and
    /// the next call wraps to 0 and turns the screen off. For example, with N = 3 the calls give 1,
    /// 2, 3, then 4 % 4 == 0, which turns it off. TVStrings needs at least N entries.
    /// </summary>
    public void CycleTelevision()
    {
        
        TVindex++;

        if(TVindex%(TVSprites.Count+1) != 0)
        {
            // Turning the TV on doubles time speed and adds 20 stress; turning it off in the else
            // branch removes 5 stress and restores normal time.
            if(TVindex == 1)
            {
                TimeManager.Start2XTime();
                IncreaseStress(20f);
            }

            TVimage.sprite = TVSprites[TVindex - 1];
            TVText.text = TVStrings[TVindex - 1];
            TVimage.gameObject.SetActive(true);

            // Only the first two channels replay the anger clouds and the steam clip.
            if(TVindex > 0 && TVindex < 3)
            {
                AngerClouds.Stop();
                AngerClouds.Clear();
                AngerClouds.Play();

                AS.clip = Steam;
                AS.Play();
            }

        }
        else
        {
            DecreaseStress (5f);
            TVimage.gameObject.SetActive(false);
            TVindex = 0;
            TimeManager.StartTime();
        }
        
    }

    /// <summary>
    /// Locks clicks and spawns the servant; nothing in this method unlocks again.
    /// </summary>
    public void OnBell()
    {
        if(isClickable)
        {
            ToggleIsClickable();
            Instantiate(Servant);
        }
    }

    /// <summary>
    /// Unlike the other handlers it ignores isClickable and flips it unconditionally, so calling it
    /// while unlocked locks clicks and calling it while locked unlocks them.
    /// </summary>
    public void OnGym()
    {
        ToggleIsClickable();
        CurObj.SetActive(false);
        Instantiate(Gym);
   }

    public void OnShare()
    {
        GetComponent<Share>().ShareScreen();
    }

    /// <summary>
    /// Every press shows a warning; the third press in a session saves stats and loads the escape
    /// scene, since Start resets the counter to 3.
    /// </summary>
    public void OnRussiaButton()
    {
        GameObject noti = Instantiate(Notification);
        noti.GetComponentInChildren<Text>().text = "DO NOT PUSH!";
        noti.transform.SetParent(transform.parent);
        noti.SetActive(true);

        RussiaCounter--;
        if (RussiaCounter == 0)
        {
            SaveStats();
            SceneManager.LoadScene("RussiaEscape");
        }
    }

    /// <summary>
    /// Runs every 10 seconds from Start. Score grows by ln(approval + 1), so approval 50 adds about
    /// 3.93. Stress then grows by 15 percent plus 10, so 20 becomes 33, and health drops by a tenth
    /// of the new stress, here 3.3.
    /// </summary>
    private void TrumpHealthUpdate()
    {
        Score += Mathf.Log(ApprovalRating+1);
        IncreaseStress((Stress*0.15f)+10f);
        DecreaseHealth(Stress / 10f);
    }

    /// <summary>
    /// Locks clicks and spawns the weekend overlay; as with OnBell, nothing in this method unlocks
    /// again.
    /// </summary>
    public void SpawnWeekend()
    {
        if (isClickable)
        {
            ToggleIsClickable();
            Instantiate(Weekend);
        }
    }

}
