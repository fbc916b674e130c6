/*
 * Drives an advisor dialog. OnPraise and OnFired show a random line from the matching inspector
 * list and play a clip at the main camera. The other handlers change stats through the shared
 * OvalOfficeController.OOC instance. Each of the three weekend handlers adjusts stats, advances
 * the clock with TimeManager.WaitTillMonday, then calls ToggleIsClickable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdvisorTalk : MonoBehaviour {

    public Image AdvisorIcon;
    public Text AdvisorName;
    public Text AdvisorText;

    public AudioClip YoureFired;
    public AudioClip Fantastic;
    public List<string> Praises = new List<string>();
    public List<string> FiredResponses = new List<string>();

    public void OnPraise()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Count - 1; an empty Praises list makes this indexing throw.
        AdvisorText.text = Praises[Random.Range(0, Praises.Count)];
        AudioSource.PlayClipAtPoint(Fantastic, Camera.main.transform.position);
    }

    public void OnFired()
    {
        AdvisorText.text = FiredResponses[Random.Range(0, FiredResponses.Count)];
        AudioSource.PlayClipAtPoint(YoureFired, Camera.main.transform.position);
    }

    public void OnOkThanks()
    {
        // This only hides the dialog so it can be shown again, while destroy below removes it.
        this.gameObject.SetActive(false);   
    }
    public void destroy()
    {
        Destroy(this.gameObject);
    }
    public void EatFood()
    {
        OvalOfficeController.OOC.DecreaseHealth(2f);
        OvalOfficeController.OOC.DecreaseStress(20f);
    }
    public void MarALago()
    {
        OvalOfficeController.OOC.DecreaseApprovalRating(1f);
        OvalOfficeController.OOC.IncreaseHealth(100);
        OvalOfficeController.OOC.DecreaseStress(100);
        // Advances one day at a time until Monday and counts each day passed.
        OvalOfficeController.OOC.TimeManager.WaitTillMonday();
        OvalOfficeController.OOC.ToggleIsClickable();
    }

    public void RelaxAtWhiteHouse()
    {
        OvalOfficeController.OOC.IncreaseHealth(50);
        OvalOfficeController.OOC.DecreaseStress(70);
        OvalOfficeController.OOC.TimeManager.WaitTillMonday();
        OvalOfficeController.OOC.ToggleIsClickable();
    }

    public void WorkThroughWeekend()
    {
        OvalOfficeController.OOC.IncreaseApprovalRating(5f);
        OvalOfficeController.OOC.DecreaseHealth(10f);
        OvalOfficeController.OOC.IncreaseStress(30);
        OvalOfficeController.OOC.TimeManager.WaitTillMonday();
        OvalOfficeController.OOC.ToggleIsClickable();
    }

}
