// The engine's part for one level, with the real scripts and the engine stand-in in stubs/: it
// builds the scene as the editor would, plays the host's events on it and reads its state back.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Level {
	const float FrameTime = 1f / 60;
	// Frames run after each event, enough for the hero to settle in his lane and heading.
	const int SettleFrames = 60;

	public readonly GameObject player;
	public readonly Generator generator;
	public readonly Slider slider;
	public readonly UIGame ui;
	public readonly GameObject sound;

	/// <summary>
	/// Builds the scene for the level and runs its first frame, in which the generator places the
	/// first pieces. The scripts' plain Debug.Log lines, one a frame, are dropped.
	/// </summary>
	public Level (int level) {
		Host.Clear();
		Debug.logEnabled = false;
		Screen.width = 800;
		Screen.height = 600;
		MApplication.CurrentLevel = level;

		player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider>();
		player.AddComponent<Animator>();
		player.AddComponent<SwipeControlXY>();

		ui = new GameObject("UI") { tag = "UI" }.AddComponent<UIGame>();
		ui.panel = Hidden("Panel", 1)[0];
		ui.stars = Hidden("StarImage", 3);
		slider = new GameObject("Slider").AddComponent<Slider>();

		generator = new GameObject("Generator") { tag = "Generator" }.AddComponent<Generator>();
		generator.StartBar = new GameObject("StartBar");
		generator.slider = slider;
		generator.BonusGener = true;
		generator.bars = Enumerable.Range(0, 8).Select(i => Prefab("bar" + i)).ToArray();
		generator.Dangerous = new[] { Prefab("box", "Dangerous"), Prefab("barrier", "Dangerous") };
		generator.Dangerous[0].AddComponent<Danger>().box = true;
		generator.Dangerous[1].AddComponent<Danger>();
		generator.ThisTrigger = Prefab("ThisTrigger");
		generator.TurnBar = Prefab("TurnBar");
		// The stand-in has no hierarchy, so the junctions share one set of these in the scene.
		var junction = generator.TurnBar.AddComponent<SwipePravo>();
		junction.exp = Hidden("exp", 4);
		junction.doorL = Hidden("doorL", 4);
		junction.doorR = Hidden("doorR", 4);
		junction.fire = Hidden("fire", 4);
		junction.dietrig = Hidden("dietrig", 4);
		foreach (var trigger in junction.dietrig) {
			trigger.AddComponent<Collider>();
			trigger.AddComponent<DieScript>();
		}
		generator.TurnBar.AddComponent<TurnSector>();
		generator.Finish = Prefab("Finish");
		generator.Finish.AddComponent<WinScript>();
		generator.star = Prefab("star");
		generator.star.AddComponent<Bonus>();

		sound = new GameObject("SoundButton");
		sound.AddComponent<SoundManager>();
		sound.AddComponent<TestScript>();

		Host.Frame(FrameTime);
	}

	// An asset with a collider, for its copies to take part in the triggers.
	static GameObject Prefab (string name, string tag = "Untagged") {
		var prefab = Host.Asset(new GameObject(name) { tag = tag });
		prefab.AddComponent<Collider>();
		return prefab;
	}

	static GameObject[] Hidden (string name, int count) {
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++) {
			objects[i] = new GameObject(name);
			objects[i].SetActive(false);
		}
		return objects;
	}

	/// <summary>
	/// Plays one host event, then lets the scene settle. Returns why the line can't be used, or
	/// null when it was played.
	/// </summary>
	public string Play (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
		case "drag":
			var p = new float[4];
			for (int i = 0; i < 4; i++) {
				if (words.Length != 5 || !float.TryParse(words[i + 1], out p[i])) return "drag takes four numbers: X1 Y1 X2 Y2";
			}
			Mouse(p[0], p[1], true);
			Mouse(p[2], p[3], true);
			Mouse(p[2], p[3], false);
			break;
		case "enter":
		case "exit":
			if (words.Length < 2 || words.Length > 3) return words[0] + " takes NAME [OTHER]";
			var target = Newest(words[1]);
			var other = words.Length == 3 ? Newest(words[2]) : player;
			var col = other?.GetComponent<Collider>();
			if (target == null || col == null) return "no active object " + words[1] + (words.Length == 3 ? " or " + words[2] + " with a collider" : "");
			target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", col);
			break;
		case "click":
			sound.SendMessage("test");
			break;
		default:
			return "unknown word: " + line;
		}
		for (int i = 0; i < SettleFrames; i++) {
			Host.Frame(FrameTime);
		}
		return null;
	}

	// The mouse at a screen point, held or released, for one frame.
	static void Mouse (float x, float y, bool pressed) {
		Input.SetMouse(new Vector3(x, y, 0), 0, pressed);
		Host.Frame(FrameTime);
	}

	/// <summary>
	/// The newest active object made from the prefab of that name, or the scene object of that name.
	/// </summary>
	public static GameObject Newest (string name) {
		return Host.objects.LastOrDefault(o => o.activeSelf && (o.name == name + "(Clone)" || o.name == name));
	}

	/// <summary>
	/// The objects in the scene that were made from these prefabs, oldest first.
	/// </summary>
	public static GameObject[] Made (params GameObject[] prefabs) {
		return Host.objects.Where(o => prefabs.Any(p => o.name == p.name + "(Clone)")).ToArray();
	}

	// How many are placed, and where the newest one stands.
	static string Placed (params GameObject[] prefabs) {
		var made = Made(prefabs);
		return made.Length + " newest at " + made.Last().transform.position;
	}

	/// <summary>
	/// One line read from the scene: heading, hero, progress, what is placed (and where the newest
	/// piece and junction stand), stars, panel, sound.
	/// </summary>
	public string State () {
		var hero = player.transform;
		int turn = ((int)MathF.Round(MathF.Atan2(hero.rotation.y, hero.rotation.w) * 360f / MathF.PI) + 360) % 360;
		return $"per {SwipeControlXY.per} pos {hero.position} rot {turn} bars {Generator.BarControl}"
			+ $" slider {slider.value}/{slider.maxValue} pieces {Placed(generator.bars)} junctions {Placed(generator.TurnBar)}"
			+ $" dangers {Made(generator.Dangerous).Length} stars {Made(generator.star).Length} taken {Bonus.starscount}"
			+ $" panel {(ui.panel.activeSelf ? "up" : "down")} {ui.stars.Count(s => s.activeSelf)} sound {SoundManager.instance.GetSoundValue()}";
	}
}
