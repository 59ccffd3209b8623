using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: makes the scenes' objects as Unity would, starts at "menu" and plays from lines of input, one a step:
//   down X Y, move X Y, up, tap X Y   a finger at X and Y percent of the screen from the bottom left (a frame each)
//   wait S                            S seconds of frames
//   key K, release K                  a key held, and let go
//   meet NAME                         the player meets the named object
//   type TEXT                         text typed into the field that was touched
//   show                              the scene, GUI texts and textures, objects made from prefabs, the player
//                                     and PlayerPrefs
// The first argument is the PlayerPrefs file (game.prefs by default).
public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "game.prefs");
		string line;
		while ((line = Console.ReadLine()) != null) Step(line);
	}

	public static void Start(string prefsFile)
	{
		Host.Reset(prefsFile);
		Host.levels = Scenes.names;
		Host.sceneBuilder = Scenes.Build;
		Application.LoadLevel("menu");
		Host.Frame();
	}

	public static void Step(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		float[] numbers = rest.Split(' ').Select(w => { float f; float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out f); return f; }).ToArray();
		switch (words[0])
		{
			case "down": Host.Down(numbers[0], numbers[1]); Host.Frame(); break;
			case "move": Host.Move(numbers[0], numbers[1]); Host.Frame(); break;
			case "up": Host.Up(); Host.Frame(); break;
			case "tap": Step("down " + rest); Step("up"); break;
			case "wait": Host.Run(numbers[0]); break;
			case "key": Host.keys.Add(rest); break;
			case "release": Host.keys.Remove(rest); break;
			case "meet": Host.Meet(GameObject.Find("tell_player"), GameObject.Find(rest)); Host.Frame(); break;
			case "type": Host.typed = rest; Host.Frame(); break;
			case "show": Show(); break;
			default: if (words[0] != "" && !words[0].StartsWith("#")) Console.WriteLine("unknown line: " + line); break;
		}
	}

	static string Path(Component c) { return c.transform.parent ? Path(c.transform.parent) + "/" + c.name : c.name; }

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			Console.WriteLine("text " + Path(t) + ": " + t.text.Replace("\n", " | "));
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			Console.WriteLine("texture " + Path(t) + ": " + (t.texture ? t.texture.name : "none") + " at " + t.transform.position + " alpha " + t.color.a.ToString("F2", CultureInfo.InvariantCulture));
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (!t.parent && t.name.EndsWith("(Clone)")) Console.WriteLine("object " + t.name + " at " + t.position);
		GameObject player = GameObject.Find("tell_player");
		if (player) Console.WriteLine("player at " + player.transform.position + " life " + player.GetComponent<PlayerStats>().GetLife());
		Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.All().Select(p => p.Key + "=" + p.Value)));
	}
}
