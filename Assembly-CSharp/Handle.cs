/*
 * Places a prefab-spawned panel under the Canvas at the local position and scale set in the
 * inspector. UI buttons can use it to forward a clickability toggle or to spawn one of its listed
 * prefabs by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class Handle : MonoBehaviour {
    public Vector3 LP;
    public Vector3 LS;

    public List<GameObject> GameObjects = new List<GameObject>();

	void Start () {
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);

        transform.localPosition = LP;
        transform.localScale = LS;
        transform.SetSiblingIndex(1);
    }

    void Update () {
		
	}

    public void ToggleIsClicable()
    {
        OvalOfficeController.OOC.ToggleIsClickable();
    }

    public void CreateObject(int i)
    {
        // An index outside GameObjects throws.
        Instantiate(GameObjects[i]);
    }
}
