// Part of the stand-in for the Unity engine (see Engine.cs): saved settings, resources, the immediate GUI,
// WWW over real HTTP, and a plain sign-in and leaderboard stand-in for Social.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	// Kept in a file of "key<TAB>value" lines.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;
		internal static void Open(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}
		static void Set(string key, string value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			string v; int i;
			return values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			string v; float f;
			return values.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static IEnumerable<KeyValuePair<string, string>> All() { return values.OrderBy(p => p.Key); }
	}

	// Loads from the Resources folder beside the program: a ".prefab" file is a GameObject, one line an object,
	// indented under its parent by tabs: its name, then "#tag", component types, and field=value for the last.
	// Other files are textures (".png") and sounds (".wav").
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (!cache.TryGetValue(path, out asset))
			{
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				string ext = Path.GetExtension(found);
				asset = found == null ? null : ext == ".prefab" ? Prefab(File.ReadAllLines(found)) : ext == ".wav" ? (Object)new AudioClip() : new Texture2D();
				if (asset != null && !(asset is GameObject)) asset.name = Path.GetFileName(path);
				cache[path] = asset;
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}
		static GameObject Prefab(string[] lines)
		{
			List<GameObject> stack = new List<GameObject>();
			foreach (string line in lines.Where(l => l.Trim() != ""))
			{
				int depth = line.Length - line.TrimStart('\t').Length;
				string[] words = line.Trim().Split(' ');
				GameObject o = new GameObject(words[0], true);
				if (depth > 0) o.transform.parent = stack[depth - 1].transform;
				stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(o);
				Component last = null;
				foreach (string w in words.Skip(1))
				{
					if (w.StartsWith("#")) o.tag = w.Substring(1);
					else if (w.Contains("="))
					{
						System.Reflection.FieldInfo f = last.GetType().GetField(w.Split('=')[0]);
						f.SetValue(last, Convert.ChangeType(w.Substring(w.IndexOf('=') + 1), f.FieldType, CultureInfo.InvariantCulture));
					}
					else last = o.AddComponent(Type.GetType("UnityEngine." + w) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(w)).First(t => t != null));
				}
			}
			return stack[0];
		}
	}

	// The immediate GUI answers the touch as a pointer; GUI rectangles count y from the top.
	public static class GUI
	{
		public static Color color = Color.white;
		internal static int fieldCount;
		static int focus = -1;
		static Touch? Pointer(Rect r)
		{
			if (Input.touchCount == 0) return null;
			Touch t = Input.GetTouch(0);
			return r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)) ? t : (Touch?)null;
		}
		public static void DrawTexture(Rect position, Texture image) { }
		public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb)
		{
			Touch? t = Pointer(r);
			return t == null || t.Value.phase == TouchPhase.Ended ? value : left + (right - left) * Mathf.Clamp01((t.Value.position.x - r.x) / r.width);
		}
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			Touch? t = Pointer(r);
			return t != null && t.Value.phase == TouchPhase.Ended;
		}
		// A touch on the field gives it the keyboard; what is typed then goes to it.
		public static string TextField(Rect r, string text, GUIStyle style)
		{
			int id = fieldCount++;
			Touch? t = Pointer(r);
			if (t != null && t.Value.phase == TouchPhase.Began) focus = id;
			return focus == id && Host.typed != null ? text + Host.typed : text;
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString(CultureInfo.InvariantCulture)); }
	}

	// The request is sent when it is made, and is done when that returns.
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string text = "";
		public readonly string error;
		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				HttpResponseMessage response = client.Send(request);
				text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}
	}

	// Plain stand-in for the platform's sign-in and leaderboards: the local user signs in, and a reported
	// score is written out.
	public sealed class LocalUser
	{
		public void Authenticate(Action<bool> callback) { callback(true); }
	}
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: score " + score + " reported to board " + board);
			callback(true);
		}
	}
}
