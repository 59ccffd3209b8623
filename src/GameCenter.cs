using UnityEngine;
[System.Serializable]
public class GameCenter : MonoBehaviour
{
	// the leaderboard's id, a setting of the scene
	public string leaderboardID;
	/// <summary>
	/// Start signs the local user in; on success the saved score is reported to the leaderboard.
	/// </summary>
	public virtual void DoLeaderboard()
	{
		Social.localUser.Authenticate( ProcessAuthentication );
	}
	public virtual void ProcessAuthentication( bool success )
	{
		if( success )
		{
			reportScoreToBoard();
		}
		else
		{
			print( "Failed to authenticate" );
		}
	}
	public virtual void reportScoreToBoard()
	{
		Social.ReportScore( PlayerPrefs.GetInt( "leaderboard_data" ), leaderboardID, ReportScore );
	}
	public virtual void ReportScore( bool success )
	{
		print( success ? "Reported score successfully" : "Failed to report score" );
	}
	public virtual void Start()
	{
		DoLeaderboard();
	}
	public virtual void Update()
	{
	}
}
