/*
 * Attaches no behaviour; both Unity lifecycle hooks are empty.
 */
using UnityEngine;

public class Senate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
