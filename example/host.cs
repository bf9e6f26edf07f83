// The start: a console host doing Unity's part. It registers the scenes, starts one, runs frames,
// turns typed lines into what a player's touch would do, and after each line prints what the screen
// shows under that step's log lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class host
{
	static bool quit;

	public static void Main(string[] args)
	{
		Application.quitting += () => quit = true;
		start(args.Length > 0 ? args[0] : "weapon_selection");
		string line;
		while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			run(line);
		PlayerPrefs.Save();
	}

	public static void start(string scene)
	{
		scenes.register();
		SceneManager.LoadScene(scene);
		frame();
		show();
	}

	// One frame, and the next too where it asked for a scene switch, so the new scene starts.
	static void frame()
	{
		engine.frame();
		while (SceneManager.switch_due)
			engine.frame();
	}

	public static GameObject find(string name)
	{
		return engine.scene_objects.FirstOrDefault(g => g.name == name);
	}

	public static void run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Console.WriteLine("> " + line.Trim());
		try
		{
			switch (words[0])
			{
				case "click" when words.Length >= 3: click(find(words[1]), words[1], words[2], words.Length > 3 ? words[3] : null); break;
				case "slide" when words.Length == 3: slide(find(words[1]), words[1], words[2]); break;
				case "gui" when words.Length >= 2: GUI.click = line.Trim().Substring(4).Trim(); break;
				case "wait" when words.Length == 2:
					double until = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture);
					while (Time.time + 1e-6 < until && !quit)
						frame();
					break;
				case "gizmos": engine.draw_gizmos(); break;
				case "inspect" when words.Length == 2: inspect(words[1]); break;
				default: Console.WriteLine("commands: click OBJECT METHOD [ARG], slide OBJECT VALUE, gui LABEL, wait SECONDS, gizmos, inspect OBJECT, quit"); return;
			}
		}
		catch (Exception e)
		{
			engine.log(e);
		}
		frame();
		if (GUI.click != null)
			Console.WriteLine("no GUI button " + GUI.click);
		GUI.click = null;
		show();
	}

	// As a Unity button's OnClick: a public method of the object's scripts, or SetActive.
	static void click(GameObject g, string name, string method, string arg)
	{
		if (g == null || (method != "SetActive" && !g.activeInHierarchy))
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		if (method == "SetActive")
		{
			g.SetActive(bool.Parse(arg ?? "true"));
			return;
		}
		bool found = false;
		foreach (MonoBehaviour script in g.all_components.OfType<MonoBehaviour>().ToList())
		{
			MethodInfo m = engine.method(script.GetType(), method, arg != null);
			if (m == null || !m.IsPublic)
				continue;
			found = true;
			ParameterInfo[] p = m.GetParameters();
			engine.invoke(script, m, p.Length == 1 ? value(arg, p[0].ParameterType) : null);
		}
		if (!found)
			Console.WriteLine("no method " + method + " on " + name);
	}

	// A number, true/false, a word, or an object's name (that object, or its component of the type).
	static object value(string arg, Type type)
	{
		if (type == typeof(GameObject))
			return find(arg);
		if (typeof(Component).IsAssignableFrom(type))
			return find(arg)?.all_components.FirstOrDefault(type.IsInstanceOfType);
		return type == typeof(string) ? arg : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	static void slide(GameObject g, string name, string arg)
	{
		Slider slider = g == null ? null : g.GetComponent<Slider>();
		if (slider == null || !g.activeInHierarchy)
		{
			Console.WriteLine("no active slider " + name);
			return;
		}
		slider.value = float.Parse(arg, CultureInfo.InvariantCulture);
		g.SendMessage("on_slider_change");
	}

	// An object's state and its components' public fields; for a class of the game that no object
	// is named after, its static fields.
	static void inspect(string name)
	{
		GameObject g = find(name);
		if (g == null)
		{
			Type type = typeof(main_menu_1).Assembly.GetType(name);
			if (type == null)
				Console.WriteLine("no object or class " + name);
			else
				fields(type, null);
			return;
		}
		Console.WriteLine(g.name + ": active " + g.activeSelf + ", in hierarchy " + g.activeInHierarchy + ", tag " + g.tag
			+ ", position " + g.transform.position + ", rotation " + g.transform.rotation + ", parent " + (g.transform.parent == null ? "none" : g.transform.parent.name));
		foreach (Component c in g.all_components.Where(c => !(c is Transform)))
			fields(c.GetType(), c);
	}

	static void fields(Type type, object target)
	{
		Console.WriteLine("  " + type.Name);
		BindingFlags flags = BindingFlags.Public | BindingFlags.Static | (target == null ? 0 : BindingFlags.Instance);
		foreach (FieldInfo f in type.GetFields(flags))
			Console.WriteLine("    " + (f.IsStatic ? "static " : "") + f.Name + " = " + text(f.GetValue(target)));
	}

	static string text(object v)
	{
		if (v is string s)
			return "\"" + s + "\"";
		if (v is UnityEngine.Object o)
			return o == null ? "null" : o.name;
		if (v is System.Collections.IEnumerable list)
			return "[" + string.Join(", ", list.Cast<object>().Select(text)) + "]";
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	// Each active object with a Text, Image or Slider, then the GUI buttons drawn.
	static void show()
	{
		Console.WriteLine("== screen: " + SceneManager.GetActiveScene().name);
		foreach (GameObject g in engine.scene_objects.Where(g => g.activeInHierarchy))
		{
			List<string> parts = new List<string>();
			Text t = g.GetComponent<Text>();
			Image i = g.GetComponent<Image>();
			Slider s = g.GetComponent<Slider>();
			if (t != null)
				parts.Add("\"" + t.text + "\"");
			if (i != null)
				parts.Add("image " + text(i.sprite) + (i.fillAmount == 1 ? "" : " fill " + text(i.fillAmount)));
			if (s != null)
				parts.Add("slider " + text(s.value));
			if (parts.Count > 0)
				Console.WriteLine("  " + g.name + ": " + string.Join(", ", parts));
		}
		if (GUI.drawn.Count > 0)
			Console.WriteLine("  gui: " + string.Join(" ", GUI.drawn.Select(l => "[" + l + "]")));
	}
}
