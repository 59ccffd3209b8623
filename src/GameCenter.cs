using UnityEngine;
[System.Serializable]
public class GameCenter : MonoBehaviour
{
	/// <summary>
	/// Every member is empty, so Start calling DoLeaderboard has no effect.
	/// </summary>
	public virtual void DoLeaderboard()
	{
	}
	public virtual void ProcessAuthentication( bool success )
	{
	}
	public virtual void reportScoreToBoard()
	{
	}
	public virtual void ReportScore( bool success )
	{
	}
	public virtual void Start()
	{
		DoLeaderboard();
	}
	public virtual void Update()
	{
	}
}
