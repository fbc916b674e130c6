/*
 * Draws the stress and health bars from the component's own Stress and Health fields. Start copies
 * those fields once from OvalOfficeController.OOC, so later frames show only values assigned to
 * the fields afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthTracker : MonoBehaviour {

    public Image StressBar;
    public Image HealthBar;

    public float Stress;
    public float Health;

    // Use this for initialization
    void Start () {
        Stress = OvalOfficeController.OOC.Stress;
        Health = OvalOfficeController.OOC.Health;

        StressBar.fillAmount = Stress / 100;
        HealthBar.fillAmount = Health / 100;

        // Health of 100 shows green and 0 shows red; the stress colour runs the other way, so a
        // stress of 100 shows red.
        HealthBar.color = new Color(1 - 1f * (Health / 100f), 1 * (Health / 100f), 0);
        StressBar.color = new Color(Stress / 100, 1 - 1f * (Stress / 100), 0);
    }

    // Update is called once per frame
    void Update () {
        StressBar.fillAmount = Stress / 100;
        HealthBar.fillAmount = Health / 100;

        HealthBar.color = new Color(1 - 1f * (Health / 100f), 1 * (Health / 100f), 0);
        StressBar.color = new Color(Stress / 100, 1 - 1f * (Stress / 100), 0);
    }

}
