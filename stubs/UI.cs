// Stand-in for the Unity engine: the UI components that the scripts set (UnityEngine.UI).
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class Slider : Component
	{
		public float value;
	}
}
