using UnityEngine;

// the camera follows the player
[System.Serializable]
public class CameraController : MonoBehaviour {
	public Vector3 offset = new Vector3(2.2f, 0.3f, -24); // where the camera stands from the player
	private Transform player;
	
	public void Awake () {
		player = GameObject.Find("tell_player").transform;
	}
	
	public void Update () {
		transform.position = player.position + offset;
	}
}
