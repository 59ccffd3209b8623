using UnityEngine;
using System.Collections;

// plays the player's animation clips
[System.Serializable]
public class PlayerAnimation : MonoBehaviour {
	public float killedTime = 1; // length of the "killed" clip
	
	public void Hit () {
		animation.Play("hit");
	}
	
	// the player falls down, then lies still
	public IEnumerator Killed () {
		animation.Play("killed");
		yield return new WaitForSeconds(killedTime);
		animation.Play("dead");
	}
}
