// Stand-in for Unity's uGUI components (UnityEngine.UI): only the members that the game's scripts
// call.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
	}
}
