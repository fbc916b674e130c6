/*
 * Shares from Android through intents. ShareScreen captures the frame to a numbered PNG under
 * persistentDataPath/Screenshots and sends it with ACTION_SEND, while ShareGameRemote sends a
 * fixed text message. Both run as coroutines so they can wait for the end of the frame. Both
 * launch the intent on Unity's current activity through AndroidJavaClass and AndroidJavaObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Share : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShareScreen()
    {
        StartCoroutine("ShareScreenshot");
    }

    public IEnumerator ShareScreenshot()
    {
        Debug.Log("Share");
        // ReadPixels has to run after rendering finishes; otherwise the captured frame may be
        // incomplete.
        yield return new WaitForEndOfFrame();

        // Reads the whole screen into an RGB texture without alpha, then encodes it as PNG.
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);

        if (!System.IO.Directory.Exists(System.IO.Path.Combine(Application.persistentDataPath, "Screenshots")))
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.persistentDataPath, "Screenshots"));
        }
        string path = System.IO.Path.Combine(Application.persistentDataPath, "Screenshots");
        // Names the file by the current file count, so the first capture is Screenshot0.png and
        // the next is Screenshot1.png.
        int n = System.IO.Directory.GetFiles(path).Length;
        string destination = System.IO.Path.Combine(path, "Screenshot" + n + ".png");

        System.IO.File.WriteAllBytes(destination, dataToSave);

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://"+destination);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void ShareGameRemote()
    {
        StartCoroutine("ShareGame");
    }

    public IEnumerator ShareGame()
    {
        Debug.Log("Hello");
        // Waits for the end of the frame like ShareScreenshot, though no capture follows.
        yield return new WaitForEndOfFrame();

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        // Puts the message in EXTRA_TEXT with type text/plain, so any app that accepts shared text
        // can receive it.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.jalmerix.trumpsimulator Trump Simulator! Become Trump today!Try it free!");
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
