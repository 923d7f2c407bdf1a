/*
 * Keeps this object at the offset from the player that it had at start, applied after movement.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject player;
	Vector3 offset;
	
	void Start () 
	{
		offset = transform.position - player.transform.position;
	}

	void LateUpdate () 
	{
		transform.position = player.transform.position + offset;
	}
}
