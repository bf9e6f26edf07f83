// Stand-in for the Unity engine: cameras, sound, animation, art, gizmos and the immediate-mode GUI.
// Nothing is drawn or heard: each writes what it would do, and the art is blank named placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		// The Camera of the first active object tagged MainCamera.
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is object); }
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		double playing_until;

		public bool isPlaying { get { return engine.now < playing_until; } }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Debug.Log("sound " + clip.name + " x" + volumeScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
			playing_until = System.Math.Max(playing_until, engine.now + clip.length);
		}
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material = new Material();
	}

	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawSphere(Vector3 center, float radius)
		{
			Debug.Log("gizmo sphere at " + center + " radius " + radius.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + color);
		}
	}

	public static class GUI
	{
		// The label of the host's pending click, and the buttons drawn in the last OnGUI.
		public static string click;
		public static readonly List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text)
		{
			drawn.Add(text);
			if (click != text)
				return false;
			click = null;
			return true;
		}
	}
}
