/*
 * Makes the camera trail a target each frame, easing its position toward a point behind and above
 * the target and its rotation toward the target's rotation, while pinning its height.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement : MonoBehaviour 
{
	public Transform target;
	private bool smoothRotation = true;
	private float rotationDamping = 10.0f;
	GameObject player;
	Vector3 offset;
	Vector3 wantedPosition;
	private CharacterController character;
	public float distance; 
	public float height;
	public float damping;
	private Quaternion wantedRotation;
	private bool startFollow;
	private GameHandler mainScript;
	private PlayerMovement playerControllerScript;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Main Player");
		character = player.GetComponent<CharacterController>();
		playerControllerScript = player.GetComponent<PlayerMovement>();
		offset = player.transform.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The goal point is in the target's local space, so it stays height units up and distance
		// units behind the target as the target turns.
		Vector3 pos1 = target.TransformPoint(0, height, - distance);
		// The lerp factor is per frame, so at 60 fps with damping 6 the camera covers about a
		// tenth of the remaining gap each frame.
		transform.position= Vector3.Lerp(transform.position, pos1, Time.deltaTime * damping);
		// Whatever the lerp produced, the camera's world Y is forced to 12.
		transform.position = new Vector3(transform.position.x,12,transform.position.z);
		transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, 5.5f*Time.deltaTime);
	}
	
	IEnumerator StartCameraFollow()
	{
		yield return new WaitForSeconds(1.0f);
		startFollow = true;
	}
}	
