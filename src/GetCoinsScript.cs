/*
 * Drives a coins popup that closes on Escape or its cancel button; its get-coins button closes it
 * and opens the in-app purchase panel.
 */
using UnityEngine;

public class GetCoinsScript : MonoBehaviour 
{
	public GameObject InAppPurchaseHud;
	public GameObject BoostHud;
	public GameObject characterHud;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown("escape"))
		{
			gameObject.SetActiveRecursively(false);
		}
	
	}
	
	void OnEnable()
	{
		
	}
	
	void GetCoinsClick()
	{
		
		gameObject.SetActiveRecursively(false);
		// Only one underlying panel is closed: the boost panel if active, otherwise the character
		// panel.
		if(BoostHud.active)
		{
			BoostHud.SetActiveRecursively(false);
		}
		else if(characterHud.active)
		{
			characterHud.SetActiveRecursively(false);
		}
		
		InAppPurchaseHud.SetActiveRecursively(true);
	}
	
	void CancelBtnClick()
	{
		gameObject.SetActiveRecursively(false);
	}
}
