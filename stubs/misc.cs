// Stand-in for the Unity engine: Time, Screen, Application and Debug. Output goes to the console.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)engine.now; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum ScreenOrientation { AutoRotation, LandscapeLeft }

	public static class Screen
	{
		public static int sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
	}

	public static class Application
	{
		// The host listens here to end the program.
		public static event Action quitting;

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerPrefs.Save();
			quitting?.Invoke();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
