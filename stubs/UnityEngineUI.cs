// Stand-in for Unity's UI components (UnityEngine.UI): a Text holds its string, an Image its
// sprite, a Button whether it can be pressed. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public Image image
		{
			get { return GetComponent<Image>(); }
		}
	}
}
