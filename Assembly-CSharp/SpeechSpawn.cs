/*
 * A floating word button in the speech minigame. On start it joins the conference object at x 255
 * and a random height, and drifts left through its Rigidbody. It is destroyed after 15 seconds
 * unless clicked first, in which case it adds term i to the speech.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeechSpawn : MonoBehaviour
{
    public conference Conf;
    public int i;

    // Use this for initialization
    void Start()
    {
        transform.SetParent(Conf.transform);
        transform.localPosition = new Vector3(255, Random.Range(-150f, 120f), 0);
        transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        GetComponent<Button>().onClick.AddListener(Say);
        GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-2, 0), 0, 0);
        Invoke("Kill", 15f);
    }

    public void Say()
    {
        // Cancels the pending Kill before the button destroys itself.
        CancelInvoke();
        Conf.AddToSpeech(i);
        Destroy(gameObject);

    }

    public void Kill()
    {
        Destroy(gameObject);
    }

}
