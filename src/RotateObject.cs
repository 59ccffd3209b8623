/*
 * Starts an endless linear iTween spin when the object loads: around y for objects tagged
 * "cheese", around x for "clock"; other tags don't turn.
 */
using UnityEngine;

//rotates objects nicely
[System.Serializable]
public class RotateObject : MonoBehaviour{
	public void Start () {
		if(gameObject.tag=="cheese")
			iTween.RotateBy(gameObject, iTween.Hash("y", 1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		if(gameObject.tag=="clock")
			iTween.RotateBy(gameObject, iTween.Hash("x", 1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
	}
	
	public void Update () {
	
	}
}
