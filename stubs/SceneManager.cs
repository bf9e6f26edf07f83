// Stand-in for the Unity engine: scenes (UnityEngine.SceneManagement). The host registers each
// scene with a builder that makes its objects; a load replaces the current scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		internal int frames;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static readonly List<(Scene scene, Action build)> scenes = new List<(Scene, Action)>();
		static Scene active;
		static (Scene scene, Action build)? next;
		static (AsyncOperation op, (Scene scene, Action build) entry)? pending;

		public static void register(string name, int build_index, Action build)
		{
			scenes.Add((new Scene { name = name, buildIndex = build_index }, build));
		}

		public static Scene GetActiveScene() { return active; }

		static (Scene scene, Action build)? find(string name)
		{
			foreach (var entry in scenes.Where(e => e.scene.name == name))
				return entry;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return null;
		}

		// The switch happens at the start of the next frame.
		public static void LoadScene(string name)
		{
			next = find(name) ?? next;
		}

		// Progress rises over the frames to 0.9 and holds there while allowSceneActivation is false.
		public static AsyncOperation LoadSceneAsync(string name)
		{
			var entry = find(name);
			if (entry == null)
				return null;
			AsyncOperation op = new AsyncOperation();
			pending = (op, entry.Value);
			return op;
		}

		public static bool switch_due { get { return next != null; } }

		internal static void switch_if_due()
		{
			if (pending is var (op, entry))
			{
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					next = entry;
					op.isDone = true;
					pending = null;
				}
				else
					op.progress = Math.Min(++op.frames, 9) / 10f;
			}
			if (next is var (scene, build))
			{
				next = null;
				pending = null;
				active = scene;
				engine.load(build, scene.buildIndex);
			}
		}
	}
}
