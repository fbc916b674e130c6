/*
 * Declares a component with two private string fields and empty Start and Update hooks.
 */
using UnityEngine;

public class readme : MonoBehaviour {

    string keystorePassword = "KEYSTORE_PASSWORD";
    string aliaspw = "ALIAS_PASSWORD";


    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
