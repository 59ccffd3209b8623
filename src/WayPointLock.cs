using UnityEngine;
using System.Collections;

// unlocking a bonus level: the map's camera flies along the waypoints to the level, shows it, and flies back
[System.Serializable]
public class WayPointLock : MonoBehaviour {
	public GameObject mapCamera;
	public float flightTime = 2; // seconds from one waypoint to the next
	public float showTime = 2;   // seconds the camera stays on the bonus level
	
	public IEnumerator bonusLevelLock (Vector3 levelPos) {
		Vector3 startPos = mapCamera.transform.position;
		
		// the waypoints are the children of the "waypointContainer"
		foreach(Transform waypoint in transform) {
			iTween.MoveTo(mapCamera, iTween.Hash("x", waypoint.position.x, "y", waypoint.position.y, "time", flightTime, "easetype", iTween.EaseType.easeInOutSine));
			yield return new WaitForSeconds(flightTime);
		}
		iTween.MoveTo(mapCamera, iTween.Hash("x", levelPos.x, "y", levelPos.y, "time", flightTime, "easetype", iTween.EaseType.easeInOutSine));
		yield return new WaitForSeconds(flightTime + showTime);
		
		iTween.MoveTo(mapCamera, iTween.Hash("x", startPos.x, "y", startPos.y, "time", flightTime, "easetype", iTween.EaseType.easeInOutSine));
	}
}
