// Stand-in for the game engine's UI types (not the engine): they hold what the scripts set, and draw nothing.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public Image image => GetComponent<Image>();
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
