/*
 * Once Unity's splash screen finishes, plays the "IAGG" object's animation and, after waitTime
 * seconds, loads scene index levelToLoad; Escape quits at any time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SPLASHSCREEN : MonoBehaviour {

	public float waitTime; 
	public int levelToLoad;
	bool isCalled;


	public virtual void Awake()
	{
		Application.targetFrameRate = 30;
		Input.multiTouchEnabled = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
		if (UnityEngine.Rendering.SplashScreen.isFinished && !isCalled)
		{
			// Set first so later frames, where isFinished stays true, start no second load.
			isCalled = true;
			StartCoroutine(LoadLevel(levelToLoad));
			GameObject.Find("IAGG").GetComponent<Animation>().Play();
		}
	}

	public virtual IEnumerator LoadLevel(int level)
	{
		yield return new WaitForSeconds(waitTime);
		UnityEngine.SceneManagement.SceneManager.LoadScene(level); 
	}
}
