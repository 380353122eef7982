// Stand-in of the Unity engine (not Unity's code): the uGUI components and the event system, keeping the
// values that the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; }
		public int fontSize { get; set; }
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Slider : Behaviour
	{
		public float value { get; set; }
	}

	public class Scrollbar : Behaviour
	{
		public float value { get; set; }
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current { get; set; }
		public GameObject currentSelectedGameObject { get; set; }
	}
}
