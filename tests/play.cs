using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the host's scenes through its own commands, from cleared prefs, and keeps what each step wrote.
public static class play {
	public static string start(string scene){
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GameManager1.sound_volume = 1;
		GameManager1.make_character_selection = GameManager1.make_weapon_selection = false;
		game_data.is_game_end = false;
		return restart(scene);
	}

	// Starts the scene again, keeping the prefs as a later run would.
	public static string restart(string scene){
		return output(() => host.start(scene));
	}

	public static string run(params string[] lines){
		return output(() => { foreach(string line in lines) host.run(line); });
	}

	static string output(Action action){
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try { action(); }
		finally { Console.SetOut(console); }
		return written.ToString();
	}

	public static GameObject obj(string name){ return host.find(name); }
	public static bool shown(string name){ return obj(name) != null && obj(name).activeInHierarchy; }
	public static string text(string name){ return obj(name).GetComponent<Text>().text; }
	public static T get<T>(string name){ return obj(name).GetComponent<T>(); }
	public static int coins(){ return PlayerPrefs.GetInt("total_coins"); }
}
