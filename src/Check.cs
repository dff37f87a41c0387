using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Component with no behaviour; its only state is the newa reference set in the editor.
/// </summary>
public class Check : MonoBehaviour {
	
	public GameObject newa;
	
	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
	}
}
