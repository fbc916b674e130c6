/*
 * Music picker spawned by OvalOfficeController.OnStereo. OnPlay switches the main camera's
 * AudioSource to track i, then closes the picker and unlocks the controller's clicks.
 */
using System.Collections.Generic;
using UnityEngine;

public class Stereo : MonoBehaviour
{

    public List<AudioClip> Music = new List<AudioClip>();
    private AudioSource AS;

    // Use this for initialization
    void Start()
    {
        AS = Camera.main.GetComponent<AudioSource>();
    }

    public void OnPlay(int i)
    {

        AS.Stop();
        AS.clip = Music[i];
        AS.Play();

        Destroy(gameObject);
        OvalOfficeController.OOC.ToggleIsClickable();
    }
}
