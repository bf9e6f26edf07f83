// Stand-in for the Unity engine: the player loop. It keeps the scene's objects, calls the scripts'
// messages (Awake, OnEnable, Start, Update, OnGUI, OnDisable) as Unity does, runs coroutines on game
// time and carries out Destroy. The host calls frame() once for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class engine
	{
		class routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double time;
		}

		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<routine> routines = new List<routine>();
		static readonly List<(Object obj, double time)> doomed = new List<(Object, double)>();
		internal static bool loading;
		internal static double now;
		static int frame_count;

		public static IReadOnlyList<GameObject> scene_objects { get { return objects; } }

		internal static IEnumerable<GameObject> active_objects() { return objects.Where(g => g.activeInHierarchy); }

		static IEnumerable<MonoBehaviour> scripts() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		// One frame: pending scene switch, Starts, Updates, due coroutines and Invokes, OnGUI, due Destroys.
		public static void frame()
		{
			SceneManager.switch_if_due();
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			frame_count++;
			foreach (MonoBehaviour s in scripts())
			{
				if (s.on && !s.started)
				{
					s.started = true;
					call(s, "Start");
				}
			}
			foreach (MonoBehaviour s in scripts())
			{
				if (s.on && s.started)
					call(s, "Update");
			}
			foreach (routine r in routines.ToList())
			{
				if (routines.Contains(r) && frame_count >= r.frame && now + 1e-6 >= r.time)
					advance(r);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour s in scripts())
			{
				if (s.on)
					call(s, "OnGUI");
			}
			foreach (var d in doomed.Where(d => d.time <= now + 1e-6).ToList())
			{
				doomed.Remove(d);
				if (d.obj is GameObject g)
					kill(g);
				else if (d.obj is Component c && !c.destroyed)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
		}

		public static void draw_gizmos()
		{
			foreach (MonoBehaviour s in scripts())
			{
				if (s.on)
					call(s, "OnDrawGizmos");
			}
		}

		// Replaces the scene's objects with those the builder makes, then wakes them as a scene load does.
		internal static void load(Action build, int build_index)
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent_t == null).ToList())
				kill(g);
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject g in objects.ToList())
				sync(g);
			foreach (MonoBehaviour s in scripts())
				call(s, "OnLevelWasLoaded", build_index);
		}

		internal static void refresh(GameObject g)
		{
			sync(g);
			foreach (Transform child in g.transform.children.ToList())
				refresh(child.gameObject);
		}

		// Awake and OnEnable when the object has become active in the hierarchy, OnDisable when it has not.
		internal static void sync(GameObject g)
		{
			if (loading)
				return;
			foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().ToList())
			{
				bool active = g.activeInHierarchy;
				if (active && !s.on)
				{
					s.on = true;
					if (!s.awoken)
					{
						s.awoken = true;
						call(s, "Awake");
					}
					call(s, "OnEnable");
				}
				else if (!active && s.on)
				{
					s.on = false;
					call(s, "OnDisable");
					stop_coroutines(s);
				}
			}
		}

		static void kill(GameObject g)
		{
			if (g.destroyed)
				return;
			foreach (Transform child in g.transform.children.ToList())
				kill(child.gameObject);
			g.transform.attach(null);
			foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().Where(s => s.on).ToList())
			{
				s.on = false;
				call(s, "OnDisable");
			}
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour s)
					stop_coroutines(s);
			}
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static void destroy_later(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null))
				doomed.Add((obj, now + t));
		}

		internal static GameObject copy(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
		{
			GameObject g = clone(original, parent);
			g.name = original.name + "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			refresh(g);
			return g;
		}

		static GameObject clone(GameObject original, Transform parent)
		{
			GameObject g = new GameObject(original.name);
			g.tag = original.tag;
			g.transform.attach(parent);
			g.transform.position = original.transform.position;
			g.transform.rotation = original.transform.rotation;
			if (!original.activeSelf)
				g.SetActive(false);
			foreach (Component c in original.components.Skip(1))
				g.components.Add(c.copy_to(g));
			foreach (Transform child in original.transform.children)
				clone(child.gameObject, g.transform);
			return g;
		}

		internal static void start_coroutine(MonoBehaviour owner, IEnumerator steps)
		{
			if (steps == null)
				return;
			routine r = new routine { owner = owner, steps = steps };
			routines.Add(r);
			advance(r);
		}

		static void advance(routine r)
		{
			bool more;
			try
			{
				more = r.steps.MoveNext();
			}
			catch (Exception e)
			{
				log(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame_count + 1;
			r.time = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void stop_coroutines(MonoBehaviour owner)
		{
			routines.RemoveAll(r => ReferenceEquals(r.owner, owner));
		}

		// The method of that name on the script, public or private: with one argument where it takes
		// one and a value is given, else with none.
		public static MethodInfo method(Type type, string name, bool with_value)
		{
			List<MethodInfo> all = new List<MethodInfo>();
			for (Type t = type; t != null; t = t.BaseType)
				all.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1));
			return all.FirstOrDefault(m => m.GetParameters().Length == (with_value ? 1 : 0)) ?? all.FirstOrDefault();
		}

		public static object invoke(object target, MethodInfo m, object value)
		{
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// Calls a message on a script as the engine does: an exception is logged and play goes on.
		internal static bool call(MonoBehaviour s, string name, object value = null)
		{
			MethodInfo m = method(s.GetType(), name, value != null);
			if (m == null)
				return false;
			try
			{
				invoke(s, m, value);
			}
			catch (Exception e)
			{
				log(e);
			}
			return true;
		}

		public static void log(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}
}
