// Stand-in for the Unity engine: PlayerPrefs. Typed values that, as on a device, last between runs:
// read at first use from PlayerPrefs.txt in the working folder and written there by Save().
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		// One line a key: the key, its type (int, float or string) and its value, split by tabs.
		static Dictionary<string, object> all()
		{
			if (values != null)
				return values;
			values = new Dictionary<string, object>();
			if (!File.Exists(file))
				return values;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t', 3);
				if (parts.Length < 3)
					continue;
				if (parts[1] == "int" && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
					values[parts[0]] = i;
				else if (parts[1] == "float" && float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
					values[parts[0]] = f;
				else if (parts[1] == "string")
					values[parts[0]] = parts[2];
			}
			return values;
		}

		static T get<T>(string key, T default_value)
		{
			return all().TryGetValue(key, out object value) && value is T typed ? typed : default_value;
		}

		public static int GetInt(string key, int default_value = 0) { return get(key, default_value); }
		public static float GetFloat(string key, float default_value = 0f) { return get(key, default_value); }
		public static string GetString(string key, string default_value = "") { return get(key, default_value); }
		public static void SetInt(string key, int value) { all()[key] = value; }
		public static void SetFloat(string key, float value) { all()[key] = value; }
		public static void SetString(string key, string value) { all()[key] = value; }
		public static bool HasKey(string key) { return all().ContainsKey(key); }
		public static void DeleteAll() { values = new Dictionary<string, object>(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in all())
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(pair.Key + "\t" + type + "\t" + System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}
	}
}
