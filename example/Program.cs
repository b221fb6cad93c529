// The host's part, which the Unity engine does in the game: it builds each scene of the build list
// with the objects and bound fields the scripts use, loads scene 0, reads one player action a line,
// runs a frame after each and prints what the screen then shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Runs until Application.Quit sets PlayerLoop.quit or input ends, printing the screen only
	/// after matched actions; the final Save is what writes the keys to their file.
	/// </summary>
	public static void Main () {
		Start();
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			if (Act(line)) {
				show();
			}
		}
		PlayerPrefs.Save();
	}

	// Registers the scenes by their build numbers and loads the main menu.
	public static void Start () {
		// Scene numbers are the ones Application.LoadLevel receives: 0 the menu, 1 to 5 the
		// levels, 6 car selection, 7 level selection, 8 the loading scene.
		PlayerLoop.scenes[0] = mainMenu;
		for (int n = 1; n <= 5; n++) {
			// The copy is needed because the lambdas share the loop variable n, which ends at 6;
			// without it every level scene would call buildLevel(6).
			int level = n;
			PlayerLoop.scenes[n] = () => buildLevel(level);
		}
		PlayerLoop.scenes[6] = () => bindAll(script<CarSelection>());
		PlayerLoop.scenes[7] = () => {
			LevelSelection selection = bindAll(script<LevelSelection>());
			// Parented under lockPanel, the text counts as active only while the panel's object
			// is, since activeInHierarchy follows the parent.
			selection.lockText.transform.parent = selection.lockPanel;
		};
		PlayerLoop.scenes[8] = () => new GameObject("LoadingScene").AddComponent<LoadingScene>();
		// LoadLevel only records the number; frame() runs the frame that builds scene 0 and that
		// scene's first frame before the screen is printed.
		Application.LoadLevel(0);
		frame();
		show();
	}

	// One player action and the frame after it; false when it matches nothing.
	public static bool Act (string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string action = words.FirstOrDefault();
		int frames = 1;
		if (action == "Escape") {
			PlayerLoop.Press(KeyCode.Escape);
		} else if (action == "wait") {
			// Throws when the count is missing or not a whole number; wait 0 runs no frame.
			frames = int.Parse(words[1]);
		} else if (action == "speed") {
			GameObject tractor = find("tractor");
			if (!tractor) {
				return false;
			}
			// Each frame PlayerLoop moves the body by velocity times 1/60 s, so speed 6 held for
			// 60 frames moves it 6 units; the invariant culture reads 2.5 whatever the locale.
			tractor.GetComponent<Rigidbody2D>().velocity = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), 0);
		} else if (action == "hit" || action == "part") {
			GameObject a = find(words.ElementAtOrDefault(1)), b = find(words.ElementAtOrDefault(2));
			if (!a || !b) {
				return false;
			}
			// Both objects are told, each naming the other; hit sends the collision and trigger
			// enter messages, part only the collision exit.
			touch(a, b, action == "hit");
			touch(b, a, action == "hit");
		} else {
			// Takes the first active script, in creation order, whose own class declares a public
			// instance method of that name; inherited methods such as StartCoroutine don't count,
			// and it is invoked with no arguments.
			MonoBehaviour handler = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(action ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
			if (!handler) {
				Console.WriteLine("nothing here answers " + action);
				return false;
			}
			handler.GetType().GetMethod(action).Invoke(handler, null);
		}
		for (int i = 0; i < frames && !PlayerLoop.quit; i++) {
			frame();
		}
		return true;
	}

	// A frame; when it loads a scene, that scene's first frame too, as the player sees it.
	static void frame () {
		while (PlayerLoop.Frame()) {
		}
	}

	static void touch (GameObject a, GameObject b, bool hit) {
		if (hit) {
			a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
			a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
		} else {
			a.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = b });
		}
	}

	static GameObject find (string name) {
		GameObject found = GameObject.Find(name ?? "");
		if (!found) {
			Console.WriteLine("no " + name + " here");
		}
		return found;
	}

	/// <summary>
	/// Lists the loaded scene, non-empty texts, image and renderer sprites, each active
	/// RectTransform, slider values and the tractor's position, all from active objects only.
	/// </summary>
	static void show () {
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text))) {
			Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
		}
		foreach (Image image in Object.FindObjectsOfType<Image>().Where(i => i.sprite)) {
			Console.WriteLine("  " + image.gameObject.name + " shows " + image.sprite.name);
		}
		foreach (SpriteRenderer renderer in Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.sprite)) {
			Console.WriteLine("  " + renderer.gameObject.name + " shows " + renderer.sprite.name);
		}
		// bindAll starts each RectTransform's object hidden, so those listed here are the dialogs
		// and panels now open.
		foreach (RectTransform shown in Object.FindObjectsOfType<RectTransform>()) {
			Console.WriteLine("  " + shown.gameObject.name + " is shown");
		}
		foreach (Slider slider in Object.FindObjectsOfType<Slider>()) {
			Console.WriteLine("  " + slider.gameObject.name + " " + slider.value.ToString("0.#", CultureInfo.InvariantCulture));
		}
		GameObject tractor = GameObject.Find("tractor");
		if (tractor) {
			Console.WriteLine("  tractor at " + tractor.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + tractor.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}

	static void mainMenu () {
		bindAll(script<MainMenu>());
		new GameObject("AboutUs").AddComponent<AboutUs>();
		new GameObject("Main Camera").AddComponent<GUITexture>().gameObject.AddComponent<SecondCamera>();
		new GameObject("items");
		new GameObject("menu_about_btn").AddComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Fields set here keep their values, since bindAll fills only null fields, and bindAll comes
	/// last so every script of the scene exists when it runs; the two WheelJoint2D are the tests'
	/// two wheels.
	/// </summary>
	static void buildLevel (int n) {
		GameObject tractor = body("tractor");
		tractor.AddComponent<AudioSource>();
		tractor.AddComponent<Rigidbody2D>();
		tractor.AddComponent<WheelJoint2D>();
		tractor.AddComponent<WheelJoint2D>();
		tractor.AddComponent<TractorDriver>();
		LevelController controller = script<LevelController>();
		controller.tracotr = tractor.AddComponent<SpriteRenderer>();
		controller.power = new GameObject("power").AddComponent<Slider>();
		controller.power.value = 100;
		new GameObject("Main Camera").AddComponent<LevelCamera>();
		body("tractor_top").AddComponent<TractorTopCollider>();
		body("chain_link").AddComponent<HingeJoint2D>();
		body("Cart");
		for (int i = 1; i <= 10; i++) {
			body("item" + i).AddComponent<LugageItems>();
		}
		body("Level" + n + "_T1");
		body("Level" + n + "_T1(Clone)");
		body("godown").AddComponent<Godown>();
		body("end").AddComponent<EndLevelHadle>();
		bindAll(controller);
		// The three texts go under completeDialog, so they count as shown only while that dialog
		// is.
		controller.levelCompText.transform.parent = controller.scoreText.transform.parent = controller.levelDiscp.transform.parent = controller.completeDialog;
	}

	static GameObject body (string name) {
		GameObject o = new GameObject(name);
		o.AddComponent<Collider2D>();
		return o;
	}

	static T script<T> () where T : MonoBehaviour {
		GameObject o = new GameObject(typeof(T).Name);
		o.AddComponent<AudioSource>();
		return o.AddComponent<T>();
	}

	// Fills the scene's scripts' unbound fields: each sprite a blank placeholder named after its field,
	// each part an object of that name; dialogs and panels start hidden.
	static T bindAll<T> (T result) {
		// FindObjectsOfType gives a snapshot of scripts on active objects; objects created during
		// the loop are not scanned.
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()) {
			// Only null public instance fields are filled; value types, strings and GameObject
			// fields are left as they are.
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null)) {
				if (f.FieldType == typeof(Sprite)) {
					f.SetValue(script, new Sprite { name = f.Name });
				} else if (typeof(Component).IsAssignableFrom(f.FieldType)) {
					GameObject part = new GameObject(f.Name);
					if (f.FieldType == typeof(Button)) {
						part.AddComponent<Image>();
					}
					if (f.Name == "dialog") {
						part.AddComponent<Animation>();
					}
					// Only RectTransform fields start hidden; theirs is a second transform added
					// to the new object.
					part.SetActive(f.FieldType != typeof(RectTransform));
					f.SetValue(script, part.AddComponent(f.FieldType));
				}
			}
		}
		return result;
	}
}
