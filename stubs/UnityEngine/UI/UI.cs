// Stand-in for Unity's UI, not Unity's code: the fields the game's scripts set; nothing is drawn.

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour
	{
		public float value;
	}
}
