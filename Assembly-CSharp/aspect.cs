/*
 * Forces the main camera to a 16:9 aspect at start, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class aspect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = 16.0f / 9.0f;
    }

}
