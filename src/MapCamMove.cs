/*
 * Moves this object onto the player's position in LateUpdate, after each frame's movement.
 */
using UnityEngine;

public class MapCamMove : MonoBehaviour {

	public Transform player;
	void Start () {
	
	}

	void LateUpdate () {

		transform.position = player.position;
	}
}
