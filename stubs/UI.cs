// Stand-in for Unity's UI components (UnityEngine.UI): only the state the scripts set and read.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>Its onClick is sent by the host, calling the method that the scene names.</summary>
	public class Button : Behaviour
	{
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
