/*
 * Phone overlay spawned by OvalOfficeController.OnPhone. On start it reparents itself under the
 * object tagged Canvas at a fixed position and scale. OnCall swaps the contact list for a call
 * view filled from contact i, and OnReturn destroys the overlay and unlocks the controller's
 * clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Phone : MonoBehaviour
{

    public Image PersonCalled;
    public GameObject Call;
    public GameObject Main;
    public Text TrumpText;
    public Text PersonResponse;
    public List<GameObject> Contacts = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        transform.localPosition = new Vector3(0f, 68f, 0f);
        transform.localScale = new Vector3(3.2116f, 2.48f, 1.9557f);
    }
    public void OnCall(int i)
    {
        Main.SetActive(false);
        Call.SetActive(true);
        // Uses the contact's second child image and the first news and praise entries of its
        // AdvisorTexts, so every contact needs all three.
        PersonCalled.sprite = Contacts[i].transform.GetChild(1).GetComponent<Image>().sprite;
        TrumpText.text = Contacts[i].GetComponent<AdvisorTexts>().NewsToReport[0];
        PersonResponse.text = Contacts[i].GetComponent<AdvisorTexts>().PraiseResponses[0];
    }

    public void OnReturn()
    {
        Destroy(gameObject);
        OvalOfficeController.OOC.ToggleIsClickable();
    }
}
