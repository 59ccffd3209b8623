using UnityEngine;

// the end of the story: reaching it starts the intro's closing camera flight
[System.Serializable]
public class StoryEnd : MonoBehaviour {
	public void OnTriggerEnter (Collider other) {
		if(other.tag == "Player")
			Intro.isGameOver = true;
	}
}
