using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, on PlayerPrefs of its own, and plays it with the example's lines.
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		File.Delete(prefs);
		Intro.isGameOver = false;
		Unibiller.RecordPurchase(Menu.product, 0);
		Restart();
	}

	public void Dispose() { Host.output = Console.Out; File.Delete(prefs); }

	// starts the program again on the same PlayerPrefs
	protected void Restart()
	{
		Host.output = log;
		Program.Start(prefs);
	}

	protected static void Run(params string[] lines) { foreach (string line in lines) Program.Step(line); }

	// Start on the menu, then the map
	protected static void OpenMap() { Run("tap 85 30", "wait 0.6"); }

	// from the menu into level 1, the intro skipped by a touch
	protected static void PlayLevel() { OpenMap(); Run("tap 5 30", "wait 0.1", "tap 50 50", "wait 0.1"); }

	protected static GameObject Player { get { return GameObject.Find("tell_player"); } }
	protected static PlayerStats Stats { get { return Player.GetComponent<PlayerStats>(); } }
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string path)
	{
		string[] parts = path.Split('/', 2);
		Transform t = GameObject.Find(parts[0]).transform;
		return (parts.Length > 1 ? t.Find(parts[1]) : t).gameObject.GetComponent<GUIText>().text;
	}
	protected static Transform MenuPart(string path) { return GameObject.Find("menu(Clone)").transform.Find(path); }
}
