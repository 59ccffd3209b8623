using UnityEngine;

// shoots gnobs
[System.Serializable]
public class ShootLevel : MonoBehaviour{
	
	private int enemiesTotal;
	private bool isParent;
	private int enemiesDead;
	private ShootLevel shootLevel;
	private PlayerStats playerStats;
	
	public void Awake () {
		// The root object counts kills, and each of its children is one enemy.
		if(!transform.parent) isParent = true;
		if(isParent)
		{
			// Only children present at Awake are counted.
			enemiesTotal = transform.childCount;
			playerStats = (PlayerStats)GameObject.Find("tell_player").GetComponent(typeof(PlayerStats));
		}
		else
			shootLevel = (ShootLevel)transform.parent.GetComponent(typeof(ShootLevel));
	}
	
	public void OnDisable () {
		// Destroying or deactivating a child also calls OnDisable, so either one counts as a kill;
		// unloading the scene does not.
		if(!isParent && !Application.isLoadingLevel)
			shootLevel.Kill();
	}
	
	public void Kill () {
		enemiesDead += 1;
		Debug.Log("getoeteteFeinde"+enemiesTotal);
		// The level is saved and exited on the kill that matches the count.
		if(enemiesDead == enemiesTotal)
			playerStats.SaveExit();
	}
}
