// Stand-in for the iTween tweening library, which no registry serves: a small working tween with only the calls,
// options, ease and loop types that the game uses. Each tween is a component on the object it moves, run by the
// engine's frames, with "delay", "time" (1 s by default), "oncomplete" and "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeInOutSine }
	public enum LoopType { none, loop }

	private string kind; // "position", "rotation", "scale" or "alpha"
	private bool by;
	private Hashtable args;
	private float elapsed;
	private bool running;
	private Vector3 from;
	private Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", false, args); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, "position", true, Hash("amount", amount, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", false, args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, "rotation", false, Hash("rotation", rotation, "time", time)); }
	// RotateBy counts in whole turns.
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotation", true, args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", false, Hash("scale", scale, "time", time)); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "alpha", false, args); }

	public static void Stop()
	{
		foreach (Object tween in FindObjectsOfType(typeof(iTween))) Destroy(tween);
	}

	private static void Launch(GameObject target, string kind, bool by, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.by = by;
		tween.args = args;
	}

	private float Number(string key, float otherwise)
	{
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	private bool Same(Hashtable others)
	{
		if (others.Count != args.Count) return false;
		foreach (DictionaryEntry entry in args) if (!Equals(entry.Value, others[entry.Key])) return false;
		return true;
	}

	private Vector3 Value
	{
		get
		{
			if (kind == "position") return transform.position;
			if (kind == "rotation") return transform.eulerAngles;
			if (kind == "scale") return transform.localScale;
			return new Vector3(renderer.material.color.a, 0, 0);
		}
		set
		{
			if (kind == "position") transform.position = value;
			else if (kind == "rotation") transform.eulerAngles = value;
			else if (kind == "scale") transform.localScale = value;
			else { Color c = renderer.material.color; c.a = value.x; renderer.material.color = c; }
		}
	}

	private void Begin()
	{
		running = true;
		from = Value;
		if (by)
		{
			Vector3 amount = args.Contains("amount") ? (Vector3)args["amount"] : new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
			to = from + amount * (kind == "rotation" ? 360 : 1);
		}
		else
		{
			to = kind == "alpha" ? new Vector3(Number("alpha", from.x), 0, 0) : args.Contains(kind) ? (Vector3)args[kind] : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		if (!running)
		{
			// As iTween does, a tween that starts while an identical one runs on the same object is dropped.
			foreach (iTween other in FindObjectsOfType(typeof(iTween)))
				if (other.running && other.gameObject == gameObject && other.kind == kind && other.by == by && Same(other.args)) { Destroy(this); return; }
			Begin();
		}
		float p = Mathf.Clamp01((elapsed - delay) / time);
		object ease = args["easetype"];
		// With no easetype the tween runs linear here, while iTween eases out exponentially by
		// default.
		float eased = ease == null || (EaseType)ease == EaseType.linear ? p : (EaseType)ease == EaseType.easeInQuad ? p * p : -0.5f * (Mathf.Cos(Mathf.PI * p) - 1);
		Value = Vector3.Lerp(from, to, eased);
		if (p < 1) return;
		if (args["looptype"] != null && (LoopType)args["looptype"] == LoopType.loop)
		{
			elapsed = delay;
			Begin();
			return;
		}
		Destroy(this);
		if (args["oncomplete"] != null)
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}
