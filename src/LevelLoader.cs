using UnityEngine;

// the map of levels: reads what the finished levels saved, and starts the level picked on the map
[System.Serializable]
public class LevelLoader : MonoBehaviour {
	public static bool unlockGame; // the full game is bought
	
	public int[] targetTime;   // expert time of each level, in seconds left
	public int[] targetPoints; // edelweiss to find in each level
	public GUIText unlockGUI;  // tells why a level is locked
	public float signSize = 10; // a touch this far from a sign, in percent of the screen height, picks it
	
	public void Awake () {
		unlockGame = Unibiller.GetPurchaseCount(Menu.product) > 0;
		
		// the level played reads its targets from here
		for(int i = 0; i < targetTime.Length; i++) {
			PlayerPrefs.SetInt("targetTime"+i, targetTime[i]);
			PlayerPrefs.SetInt("targetPoints"+i, targetPoints[i]);
		}
	}
	
	public void Update () {
		// a finger lifted on a level's sign selects that level
		for(int t = 0; t < Input.touchCount; t++) {
			Touch touch = Input.GetTouch(t);
			if(touch.phase != TouchPhase.Ended) continue;
			foreach(Transform sign in transform) {
				LevelController levelController = (LevelController)sign.GetComponent(typeof(LevelController));
				Vector3 signPos = Camera.main.WorldToScreenPoint(sign.position);
				if(levelController && Mathf.Abs(signPos.x - touch.position.x) < Screen.height/100*signSize && Mathf.Abs(signPos.y - touch.position.y) < Screen.height/100*signSize)
					levelController.Select();
			}
		}
	}
	
	public bool GetPlayed (int level) {
		return PlayerPrefs.GetInt("played"+level) == 1;
	}
	
	// finished with at least the expert time left
	public bool GetExpertTime (int level) {
		return GetPlayed(level) && PlayerPrefs.GetInt("currentTime"+level) >= targetTime[level];
	}
	
	// all edelweiss found, expert time, apple found
	public bool[] GetAchievement (int level) {
		return new bool[] {
			GetPlayed(level) && PlayerPrefs.GetInt("currentPoints"+level) >= targetPoints[level],
			GetExpertTime(level),
			PlayerPrefs.GetInt("apple"+level) == 1
		};
	}
	
	// edelweiss of all levels
	public int GetCurrentPointsTotal () {
		int total = 0;
		for(int i = 0; i < targetTime.Length; i++) total += PlayerPrefs.GetInt("currentPoints"+i);
		return total;
	}
	
	// levels done in expert time
	public int GetTimeTotal () {
		int total = 0;
		for(int i = 0; i < targetTime.Length; i++) if(GetExpertTime(i)) total++;
		return total;
	}
	
	public int GetAppleTotal () {
		int total = 0;
		for(int i = 0; i < targetTime.Length; i++) total += PlayerPrefs.GetInt("apple"+i);
		return total;
	}
	
	// -1 before any level is played, so the arrow marks the first level
	public int GetLastLevel () {
		return PlayerPrefs.GetInt("lastLevel", -1);
	}
	
	// an unlocked level is played, and learns its number; a locked one tells why
	public void Select (int level, bool unlocked, string text) {
		if(unlocked) {
			PlayerPrefs.SetInt("currentLevel", level+1);
			Application.LoadLevel("level"+(level+1));
		}
		else unlockGUI.text = text;
	}
}
