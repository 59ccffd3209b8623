// Part of the stand-in for the Unity engine (see Engine.cs): the components and assets that the scripts use.
// Nothing is drawn or played: each keeps the plain state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; offsets.TryGetValue(property, out v); return v; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		Material ownMaterial;
		public string text = "";
		public Color color = Color.white;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	// Keeps the name of the clip that plays.
	public class Animation : Behaviour
	{
		string playing;
		public void Play(string clip) { playing = clip; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	public class Light : Behaviour { public float intensity = 1; }
	public class ParticleSystem : Component { public bool enableEmission = true; }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// Meets nothing but a flat ground at y = 0 under the bottom of its capsule.
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height = 2;
		public bool isGrounded;
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			float floor = height / 2 - center.y;
			isGrounded = p.y <= floor;
			if (isGrounded) p.y = floor;
			transform.position = p;
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	// An orthographic camera looking along z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get { GameObject o = System.Array.Find(GameObject.FindGameObjectsWithTag("MainCamera"), c => c.GetComponent<Camera>()); return o ? o.GetComponent<Camera>() : null; }
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float scale = Screen.height / (2 * orthographicSize);
			Vector3 d = p - transform.position;
			return new Vector3(Screen.width / 2f + d.x * scale, Screen.height / 2f + d.y * scale, d.z);
		}
	}

	public class RectOffset { public int left, right, top, bottom; }
	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle
	{
		public float fixedWidth, fixedHeight;
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
	}
}
