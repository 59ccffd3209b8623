using UnityEngine;
using System.Collections;

// the online highscores: posts a score to the highscore server and reads its list
[System.Serializable]
public class HSController : MonoBehaviour {
	public string url; // the highscore server, set in the playerOverview prefab
	
	public static string highscoreNames = "";
	public static string highscorePoints = "";
	
	public void Start () {
		StartCoroutine(GetScores());
	}
	
	public IEnumerator postScore (string name, int score, string mail) {
		WWWForm form = new WWWForm();
		form.AddField("name", name);
		form.AddField("score", score);
		form.AddField("mail", mail);
		WWW post = new WWW(url, form);
		yield return post;
		
		if(post.error != null)
			print("There was an error posting the high score: " + post.error);
		else
			yield return StartCoroutine(GetScores());
	}
	
	// the server answers one "name<TAB>score" line a score, best first
	public IEnumerator GetScores () {
		WWW list = new WWW(url);
		yield return list;
		
		if(list.error != null) {
			print("There was an error getting the high scores: " + list.error);
			yield break;
		}
		highscoreNames = "";
		highscorePoints = "";
		foreach(string line in list.text.Split('\n')) {
			string[] entry = line.Split('\t');
			if(entry.Length < 2) continue;
			highscoreNames += entry[0] + "\n";
			highscorePoints += entry[1] + "\n";
		}
	}
}
