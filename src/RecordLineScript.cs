/*
 * Moves this object to half the stored "record" value and hides each child of tafeln whose y plus
 * 20 is below that height; the Player touching it fades it out.
 */
using UnityEngine;

// records line script
[System.Serializable]
public class RecordLineScript : MonoBehaviour{
	
	public Transform tafeln;
	
	public void Start () {
		if(PlayerPrefs.GetInt("record") > 10)
		{
			int pos = PlayerPrefs.GetInt("record")/2;
			Vector3 linePos = transform.position;
			linePos.y = pos;
			transform.position = linePos;
		}
		// Runs after the first check, so it overrides that height: record 1800 puts y at 1200, not
		// 900.
		if(PlayerPrefs.GetInt("record") > 1790)
		{
			int pos2 = 1200;
			Vector3 linePos2 = transform.position;
			linePos2.y = pos2;
			transform.position = linePos2;
		}
		
			
		foreach(Transform tafel in tafeln) {
			
			if(tafel.position.y+20 < PlayerPrefs.GetInt("record")/2)
			{
				tafel.gameObject.SetActive(false);
			}
		}
	}
	
	public void Update () {
		
	}
	
	public void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {
			iTween.ColorTo(gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 1));
		}
	}
}
