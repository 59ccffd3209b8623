using UnityEngine;

// plays the enemy's animation clips
[System.Serializable]
public class EnemyAnimation : MonoBehaviour {
	// walking while patrolling, standing while not
	public void Patrouille (bool status) {
		animation.Play(status ? "walk" : "idle");
	}
	
	public void Killed () {
		animation.Play("killed");
	}
}
