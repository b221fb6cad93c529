// Stand-in for Unity's UI (UnityEngine.UI) and scene management (UnityEngine.SceneManagement), part
// of the Unity engine, which can't run here: the members that src/ calls.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		// The button's own Image, its target graphic.
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Slider : Behaviour {
		public float value;
	}
}

namespace UnityEngine.SceneManagement {

	public class SceneManager {
	}
}
