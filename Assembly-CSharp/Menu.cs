/*
 * Sets up the title screen. It requests both banner sets but shows only the menu ones. When a
 * CurrentTime save exists, it enables Continue, disables New and shows Intro. NewGame overwrites
 * the save with a fixed starting time and loads the "Intro" scene; Continue loads "Main2".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Globalization;

public class Menu : MonoBehaviour {

    public Button New;
    public Button Continue;
    public GameObject Intro;

    float x;

    // Use this for initialization
    void Start () {
        AdsController._AdsController.RequestMenuBanners();
        AdsController._AdsController.RequestComputerBanners();

        AdsController._AdsController.HideComputerBanners();
        AdsController._AdsController.ShowMenuBanners();

        if (File.Exists(Application.persistentDataPath + "/CurrentTime"))
        {
            Continue.interactable = true;
            New.interactable = false;
            Intro.SetActive(true);
        }
        
    }

    private void Update()
    {
        x += Time.deltaTime;

        float grav = Mathf.Sin(x) * 10;
        // Gravity swings along the y and z axes between -10 and 10, with a period of about 6.28
        // seconds.
        Physics.gravity = new Vector3(0, grav, grav);
    }

    public void NewGame()
    {
        DateTime now = new DateTime(2017, 1, 20, 12, 0, 0, CultureInfo.InvariantCulture.Calendar);
        File.WriteAllText(Application.persistentDataPath + "/CurrentTime", now.ToBinary().ToString());
        AdsController._AdsController.HideMenuBanners();
        SceneManager.LoadScene("Intro");
    }

    public void OnContinue()
    {
        AdsController._AdsController.HideMenuBanners();
        SceneManager.LoadScene("Main2");
    }

    public void OnIntro()
    {
        AdsController._AdsController.HideMenuBanners();
        SceneManager.LoadScene("Intro");
    }
    public void OnShare()
    {
        GetComponent<Share>().ShareGameRemote();
    }

}
