using System.Collections.Generic;
using UnityEngine;

public class AdvisorTexts : MonoBehaviour {

    public List<string> NewsToReport = new List<string>();
    public List<string> PraiseResponses = new List<string>();
    public List<string> FiredResponses = new List<string>();

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
