// The Unity player's part: builds each scene's objects as the scene holds them. There are no scene files and no art:
// a material is blank, and a few marks (crest, icons, arrow) are drawn as text.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes {
	/// <summary>
	/// Every build starts with a new clickSource, because a scene change kills every object that is
	/// not kept. The name then picks one builder, and tutorial shares Stage with a flag. Any other
	/// name leaves only the click source.
	/// </summary>
	public static void Build(string name) {
		new GameObject("clickSource").AddComponent<AudioSource>();
		if (name == "menu") Menu();
		if (name == "chapter1") Chapter();
		if (name == "stage1" || name == "tutorial") Stage(name == "tutorial");
	}

	// What the player sees: the active texts, the shapes on the field, the music.
	public static List<string> Texts() {
		// Goes through Player.scene in creation order, so the list follows the builders' order. In
		// stage1 the percent text is the first entry once it is not empty, and a test reads it as
		// Texts()[0].
		var seen = new List<string>();
		foreach (var g in Player.scene.Where(g => g.activeInHierarchy)) {
			var text = g.GetComponent<TextMesh>();
			// Empty texts are left out, and line breaks become spaces so that each text is one
			// entry.
			if (text && text.text != "") seen.Add(text.text.Replace("\n", " "));
			if (g.rigidbody) {
				var t = g.transform;
				// Invariant formatting keeps the text the same under any culture. The angle is
				// folded into 0..360, so -30 gives (-30 % 360 + 360) % 360 = 330. Every number
				// rounds to whole units, so a scale of 20.4 shows as 20.
				seen.Add(FormattableString.Invariant($"{g.name} at {t.position.x:0},{t.position.y:0} size {t.localScale.x:0}x{t.localScale.y:0} turned {(t.eulerAngles.z % 360 + 360) % 360:0}"));
			}
		}
		var music = GameObject.Find("musicBox(Clone)");
		// It reads as on only when the source is both enabled and playing.
		if (music) seen.Add(music.audio.enabled && music.audio.isPlaying ? "music on" : "music off");
		return seen;
	}

	public static void Print() {
		Console.WriteLine("--- " + Application.loadedLevelName);
		Texts().ForEach(Console.WriteLine);
	}

	static void Menu() {
		var play = Button("play", "chapter1", 240, 220);
		var tutorial = Button("tutorial", "tutorial", 240, 170);
		tutorial.AddComponent<tutorialArrow>().arrow = Hidden(Text("arrow", "->", 160, 170));
		var credits = Label("credits", 240, 120, 100, 30);
		var c = credits.AddComponent<creditsButton>();
		c.isItScene = true;
		c.creditsGo = Text("creditsText", "", 240, 60);
		c.playButton = play;
		// The credits label is its own backButton. creditsText starts empty, so Texts does not
		// list it until it is filled.
		c.backButton = credits;
		var url = Label("studio.example", 400, 30, 140, 20).AddComponent<urlScript>();
		url.url = "http://studio.example";
		url.isItUrl = true;
		SoundButton();
		Text("goal", "", 240, 290).AddComponent<zadanieChap>();
		Sprite("selectMenuStar", 160, 290, 20, 20);
	}

	static void Chapter() {
		var stars = Text("stars", "", 400, 290).AddComponent<chapterStar>();
		// from and to bound the stages whose saved stars are summed. A test expects stages 1, 2
		// and 10 to count and stage 11 not, giving 3/30.
		stars.from = 1;
		stars.to = 10;
		Text("goal", "", 240, 290).AddComponent<zadanie>();
		Sprite("selectMenuStar", 160, 290, 20, 20);
		Button("1", "stage1", 120, 200);
		Button("menu", "menu", 240, 40);
	}

	// The field is 300 x 200 at the middle of a 480 x 320 screen, walled round.
	static void Stage(bool tutorial) {
		var b = Obj("gameStage", 0, 0, 1, 1).AddComponent<bodyInstanser>();
		b.zadaniePercent = 50;
		b.zadanieTimeMin = 1;
		b.zadanieTimeSec = 30;
		b.zadanieBodys = 6;
		b.gamePlace = new Vector2(300, 200);
		var field = Sprite("gamePlace", 240, 160, 300, 200);
		var border = Sprite("border", 240, 160, 1, 1, field.transform).AddComponent<translater>();
		border.target = field.transform;
		border.xCount = border.yCount = 10;
		// The field spans x 90..390 and y 60..260. Each wall is 10 thick and sits just outside one
		// edge: the top wall at y 265 covers 260..270. The 320 and 220 lengths close the corners
		// over x 80..400 and y 50..270.
		Box("wall", 240, 265, 320, 10);
		Box("wall", 240, 55, 320, 10);
		Box("wall", 85, 160, 10, 220);
		Box("wall", 395, 160, 10, 220);
		b.percentText = Text("percent", "", 30, 300);
		b.zadaniePercentText = Text("zadaniePercent", "", 70, 300);
		b.bodysText = Text("bodys", "", 30, 285);
		b.zadanieBodysText = Text("zadanieBodys", "", 70, 285);
		b.zadanieTimeText = Text("zadanieTime", "", 70, 270);
		var crest = Text("crest", "X", 0, 0);
		crest.AddComponent<destroyer>().lifeTime = 1;
		b.crest = Hidden(crest).transform;
		b.materials = Enumerable.Range(0, 8).Select(i => new Material { name = "colour" + i }).ToArray();
		b.usedMaterials = new Material[8];
		b.iconMat = new Material { name = "next" };
		var kinds = new[] { "triangle", "rectangle", "square", "circle", "pentagon", "hexagon" };
		var areas = new[] { 0.433f, 1, 1, 0.785f, 0.688f, 0.65f };
		var zones = kinds.Select((k, i) => Zone(k, areas[i], b.crest)).ToArray();
		// The drop order indexes into zones: square, circle, triangle, square, circle, triangle,
		// square, circle, eight shapes in all. After the first drop, a test expects the next icon
		// to read [circle].
		b.body = new[] { 2, 3, 0, 2, 3, 0, 2, 3 }.Select(i => zones[i]).ToArray();
		// Icons follow the order of kinds, so an icon's index matches its zone's index.
		b.bodyIcons = kinds.Select(Icon).ToArray();
		b.iconsPos = new[] { 220, 170, 120 }.Select(y => Obj("slot", 450, y, 1, 1).transform).ToArray();
		b.icons = new Transform[3];
		b.pauseButton = Hidden(Label("||", 450, 300, 30, 30));
		// The continue label is a child of the panel, so hiding the panel hides it too. The
		// full-screen plane is separate and is handed to both continue and pauseMenu.
		var panel = Obj("zadanie", 240, 160, 1, 1);
		var plane = Sprite("plane", 240, 160, 480, 320);
		var go = Label("continue", 240, 160, 100, 30, panel.transform).AddComponent<@continue>();
		go.zadanie = panel;
		go.plane = plane;
		go.pauseButton = b.pauseButton;
		var pause = b.pauseButton.AddComponent<pauseMenu>();
		pause.zadanie = panel;
		pause.plane = plane;
		b.soundButton = SoundButton();
		Obj("ads", 0, 0, 1, 1).AddComponent<RemoveAds>();
		// The tutorial hides the panel and plane and returns before stageBraker, so it has no win
		// or fail menus.
		if (tutorial) {
			panel.SetActive(false);
			plane.SetActive(false);
			var t = Obj("tutorial", 0, 0, 1, 1).AddComponent<tutorialScript>();
			t.tutorialTip1 = Sprite("tip1", 240, 160, 40, 40);
			t.tutorialTip2 = Hidden(Sprite("tip2", 240, 160, 40, 40));
			t.tutorialTip3 = Hidden(Sprite("tip3", 240, 160, 40, 40));
			t.tutorialText = Text("tutorialText", "Tap the field to drop a shape", 240, 300);
			t.tutorialBackgroung = Sprite("tutorialBackground", 240, 300, 300, 30);
			t.pauseButton = b.pauseButton;
			return;
		}
		var s = Obj("stageBraker", 0, 0, 1, 1).AddComponent<stageBraker>();
		s.stage = 1;
		// Each menu is a hidden text whose buttons are its children, so activating the text alone
		// shows them.
		s.failMenuGo = Hidden(Text("failMenu", "stage failed", 240, 220));
		Button("again", "stage1", 190, 160, s.failMenuGo.transform);
		var label = Label("stage 1", 290, 160, 80, 30, s.failMenuGo.transform);
		label.AddComponent<backToMenu>().stageText = label;
		s.winMenuGo = Hidden(Text("winMenu", "stage complete", 240, 220));
		Button("next", "chapter1", 240, 160, s.winMenuGo.transform);
	}

	// A drop zone that checks its spot, and the shape it drops there.
	static Transform Zone(string kind, float area, Transform crest) {
		// The shape is a solid 20 x 20 box with a Rigidbody, so Texts lists it once it is active.
		// The zone has no renderer and only a trigger collider of the same size, so it gets
		// OnTriggerEnter rather than collision messages.
		var shape = Hidden(Box(kind, 0, 0, 20, 20));
		shape.AddComponent<Rigidbody>();
		var g = shape.AddComponent<grower>();
		g.speed = 60;
		g.area = area;
		shape.AddComponent<vertel>().rotSpeed = 3;
		Hidden(Sprite("edge", 0, 0, 1, 1, shape.transform));
		var zone = Hidden(Obj(kind, 0, 0, 20, 20));
		zone.AddComponent<Collider>().isTrigger = true;
		var v = zone.AddComponent<verificationZone>();
		v.obj = shape.transform;
		v.crest = crest;
		return zone.transform;
	}

	static Transform Icon(string kind) {
		var icon = Hidden(Sprite(kind, 0, 0, 20, 20));
		icon.AddComponent<TextMesh>().text = "[" + kind + "]";
		// Destroyer and gyroRound start disabled, so the icon neither goes away nor spins until
		// something enables them.
		icon.AddComponent<destroyer>().enabled = false;
		icon.AddComponent<reverser>().speed = 90;
		var round = icon.AddComponent<gyroRound>();
		round.speed = 90;
		round.enabled = false;
		return icon.transform;
	}

	// The sound button, and the music box made once from its prefab and kept across scenes.
	static GameObject SoundButton() {
		// Find sees only active objects, so the hidden prefab is never found and only an active
		// clone stops a new one being made. Instantiate keeps the prefab's hidden state, which is
		// why the clone is activated.
		if (!GameObject.Find("musicBox(Clone)")) {
			var box = Hidden(Obj("musicBox", 0, 0, 1, 1));
			box.AddComponent<AudioSource>();
			box.AddComponent<dontDestroy>();
			((GameObject)Object.Instantiate(box, new Vector3(), Quaternion.identity)).SetActive(true);
		}
		var sound = Box("sound", 40, 30, 30, 30);
		sound.AddComponent<buttonSound>();
		return sound;
	}

	/// <summary>
	/// A button's text is also its name, which is how Find("play") reaches it.
	/// </summary>
	static GameObject Button(string text, string scene, float x, float y, Transform parent = null) {
		var b = Label(text, x, y, 80, 30, parent).AddComponent<button>();
		b.scene = scene;
		b.isItScene = true;
		return b.gameObject;
	}

	static GameObject Label(string text, float x, float y, float w, float h, Transform parent = null) {
		var g = Box(text, x, y, w, h, parent);
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	static GameObject Box(string name, float x, float y, float w, float h, Transform parent = null) {
		var g = Sprite(name, x, y, w, h, parent);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Sprite(string name, float x, float y, float w, float h, Transform parent = null) {
		var g = Obj(name, x, y, w, h, parent);
		g.AddComponent<Renderer>().material = new Material { name = name };
		return g;
	}

	static GameObject Text(string name, string text, float x, float y) {
		var g = Obj(name, x, y, 1, 1);
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	static GameObject Obj(string name, float x, float y, float w, float h, Transform parent = null) {
		var g = new GameObject(name);
		// The parent is set before the position, so x and y are world coordinates that the
		// Transform stores relative to the parent. Scale stays local.
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(w, h, 1);
		return g;
	}

	static GameObject Hidden(GameObject g) {
		g.SetActive(false);
		return g;
	}
}
