using UnityEngine;

// resets the player to its starting position when you press and hold "f"
[System.Serializable]
public class ResetPlayerPos : MonoBehaviour{
	public GameObject player;
	public Vector3 startPos;

	public void Start () {
		player = GameObject.Find("tell_player");
		// The reset target is wherever the player stands when this starts.
		startPos = player.transform.position;
	}
	
	public void Update () {
		// GetKey is true on every frame the key is held, so the player is pinned there until it is
		// released.
		if(Input.GetKey("f"))
			player.transform.position = startPos;
	}
}
