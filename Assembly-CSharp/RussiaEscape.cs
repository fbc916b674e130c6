/*
 * Ending scene. On start it deletes the saved clock file, turns the saved stats into a final
 * score, then deletes the stats so the next game begins from OvalOfficeController's defaults.
 * EndTrip swaps the map for the final image, and GoToMenu shows an interstitial before loading the
 * menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RussiaEscape : MonoBehaviour
{
    public GameObject Map;
    public GameObject PutinTrump;
    public Text FinalScore;

    // Use this for initialization
    void Start()
    {
        string path = System.IO.Path.Combine(Application.persistentDataPath, "CurrentTime");
        if (System.IO.File.Exists(path))
        {
            System.IO.File.Delete(path);

        }

        path = System.IO.Path.Combine(Application.persistentDataPath, "Stats");

        if (System.IO.File.Exists(path))
        {
            string[] arr = System.IO.File.ReadAllLines(path);
            // The final score is the saved score plus the day squared, so score 40 on day 3 gives
            // 49.
            float Score = float.Parse(arr[1]) + Mathf.Pow(float.Parse(arr[4]), 2);
            FinalScore.text = "Final score: " + Score.ToString();
            System.IO.File.Delete(path);
        }
    }
    public void EndTrip()
    {
        Map.SetActive(false);
        PutinTrump.SetActive(true);
    }
    public void GoToMenu()
    {
        AdsController._AdsController.ShowInterstitial();
        SceneManager.LoadScene("Menu");
    }
}
