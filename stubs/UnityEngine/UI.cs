// Stand-in for the engine's UI library (UnityEngine.UI): labels hold their text; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
	}
}
