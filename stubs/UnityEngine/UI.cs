// Stand-in for the Unity engine's UI: the state of texts, images and sliders, drawn nowhere.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount;
		public Color color;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
