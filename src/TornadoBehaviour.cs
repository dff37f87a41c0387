using UnityEngine;

public class TornadoBehaviour : MonoBehaviour 
{
	private GameHandler mainScript;
	public Texture2D[] tex;
	// Use this for initialization
	void Start () 
	{
		mainScript = GameObject.Find("GameManager").GetComponent<GameHandler>();
	}
	
	void OnEnable()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins about local z at 250 degrees per second, so one turn takes about 1.44 s.
		transform.Rotate(Vector3.forward * Time.deltaTime * 250.0f);
	}
}
