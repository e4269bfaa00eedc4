// Stand-in for the Unity engine: not Unity's UI, only the text that the game's scripts set.
namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
	}
}
