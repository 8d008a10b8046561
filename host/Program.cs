/*
 * Each scene is built by hand: Register maps every scene name to a builder for Engine, and each
 * builder calls Common first, then creates objects, adds the game's scripts and links their fields
 * to one another. Helpers create the pieces: Add and Obj make named objects, Move makes tweened
 * movers, Shaker makes the two shaker scripts, Particles makes copy-only prefabs, and Art and
 * White make placeholder images. Main reads standard input line by line until it ends, so a test
 * can feed it a script through Console.SetIn.
 */
using System;
using System.Globalization;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The start: builds the five scenes as the editor would have saved them, with blank art, loads
/// home and then takes tap, wait and look from standard input.
/// </summary>
public static class Program {
	public static void Main () {
		Register();
		Engine.Load("home");
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Splitting at most once keeps everything after the first space as the argument. A
			// blank line gives word[0] as the empty string and falls through to the
			// unknown-command branch.
			string[] word = line.Trim().Split(' ', 2);
			float seconds;
			if (word[0] == "tap" && word.Length == 2) {
				if (!Engine.Tap(word[1])) Console.WriteLine("no active object " + word[1]);
			} else if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Engine.Wait(seconds);
			} else if (word[0] == "look" && word.Length == 1) {
				Look();
			} else {
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	/// <summary>
	/// This is public so the test base class can register the same builders without running Main.
	/// </summary>
	public static void Register () {
		Engine.Register("home", Home);
		Engine.Register("man1", Man1);
		Engine.Register("man2", Man2);
		Engine.Register("man3", Man3);
		Engine.Register("man4", Man4);
	}

	static void Look () {
		foreach (GameObject g in Engine.objects) {
			SpriteRenderer r = g.GetComponent<SpriteRenderer>();
			string line = g.name + (g.activeSelf ? " active " : " inactive ") + g.transform.position;
			if (r != null && r.sprite != null) {
				// Sprites from Art carry only a name, so they print that name. A sprite with a
				// texture reports how much of the texture has been cleared instead.
				line += r.sprite.texture == null ? " " + r.sprite.name : " texture, " + Clear(r.sprite.texture) + " pixels clear";
			}
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Counts pixels whose alpha is exactly 0 by scanning every column and row. A fresh White
	/// texture gives 0, and a fully cleared one gives 256 × 256 = 65536.
	/// </summary>
	public static int Clear (Texture2D texture) {
		int n = 0;
		for (int x = 0; x < texture.width; x++) {
			for (int y = 0; y < texture.height; y++) {
				if (texture.GetPixel(x, y).a == 0) n++;
			}
		}
		return n;
	}

	static void Home () {
		Common();
		Add<HomeMNG>("HomeMNG");
		playgame play = Add<playgame>("playgame");
		play.gameObject.AddComponent<Animator>();
		play.par = Obj("par", true);
		play.nhapnhay = Obj("nhapnhay", false);
		Add<nhacnen>("nhacnen");
		Animator bird = Add<chim_nhay>("chim").gameObject.AddComponent<Animator>();
		bird.SetClip("chim_lac", 1f, "reani");
		bird.SetClip("chim_nhay", 1f, "reani");
		Transform title = Add<tao_chay>("title").transform;
		// The four letters start inactive as children of title. TitleLettersTurnOnOneAtATime
		// expects them to switch on in order.
		for (int i = 1; i <= 4; i++) Obj("title" + i, false).transform.parent = title;
	}

	static void Man1 () {
		Common();
		dao d = Add<dao>("dao");
		d.transform.position = new Vector3(2, 1, 0);
		d.gameObject.AddComponent<SpriteRenderer>();
		d.dao1 = Art("dao1");
		d.dao2 = Art("dao2");
		d.dao3 = Art("dao3");
		d.spriCom = Art("spriCom");
		d.spriComtoi = Art("spriComtoi");
		// The arguments are start position, posIn, then posOut. The tomato starts where its out
		// position is, while cu_toi and raumui wait off to the right at x 6 until moved in to x 0.
		d.ca_chua = Move("ca_chua", new Vector3(0, -0.7f, 0), new Vector3(-2, 1.5f, 0), new Vector3(0, -0.7f, 0));
		d.cu_toi = Move("cu_toi", new Vector3(6, -0.9f, 0), new Vector3(0, -0.9f, 0), new Vector3(6, -0.9f, 0));
		d.raumui = Move("raumui", new Vector3(6, -0.7f, 0), new Vector3(0, -0.7f, 0), new Vector3(6, -0.7f, 0));
		d.spri_cachua = d.ca_chua.gameObject.AddComponent<SpriteRenderer>();
		d.spri_toi = d.cu_toi.gameObject.AddComponent<SpriteRenderer>();
		d.spri_raumui = d.raumui.gameObject.AddComponent<SpriteRenderer>();
		// Each call makes a separate texture, so cutting one food never changes another's pixel
		// count.
		d.text_cachua = White();
		d.text_toi = White();
		d.text_raumui = White();
		d.loading = Obj("loading", false);
		d.parCo = Particles("parCo");
	}

	static void Man2 () {
		Common();
		dao_m2 d = Add<dao_m2>("dao");
		d.transform.position = new Vector3(2, 1, 0);
		d.gameObject.AddComponent<SpriteRenderer>();
		d.dao1 = Art("dao1");
		d.dao2 = Art("dao2");
		d.dao3 = Art("dao3");
		chanh lime = Add<chanh>("chanh");
		lime.transform.position = new Vector3(-0.7f, -1.3f, 0);
		d.chanh = lime.gameObject;
		thia spoon = Add<thia>("thia");
		spoon.transform.position = new Vector3(1.5f, -1, 0);
		spoon.gameObject.AddComponent<Animator>().SetClip("thia_quay", 1f, "playAnii");
		lime.thia = spoon.gameObject;
		// The bowl's start position and posIn are the same, so only AnimationOut visibly moves it,
		// to (-6, -1).
		spoon.move_bat = Move("bat", new Vector3(0, -1, 0), new Vector3(0, -1, 0), new Vector3(-6, -1, 0));
		// This mover keeps its default posIn, posOut and ease because nothing here sets them.
		spoon.move_chanh = lime.gameObject.AddComponent<MoveIn>();
		spoon.loading = Obj("loading", false);
		spoon.parCo = Particles("parCo");
		spoon.gvi = Obj("gvi", true);
		spoon.gvi1 = Obj("gvi1", false);
		spoon.gvi2 = Obj("gvi2", false);
	}

	static void Man3 () {
		Common();
		GameObject beef1 = Obj("beef1", true), beef2 = Obj("beef2", true), man1 = Obj("man1", true);
		beef1.transform.position = new Vector3(-1, -1, 0);
		beef2.transform.position = new Vector3(1, -1, 0);
		thia_man3 spoon = Add<thia_man3>("thia");
		spoon.transform.position = new Vector3(3, 0, 0);
		spoon.gameObject.AddComponent<Animator>();
		// Only beef1 gets a thit script, so beef2 never reacts to a tap.
		beef1.AddComponent<thit>().thia = spoon.gameObject;
		spoon.bat_oil = Obj("bat_oil", true);
		spoon.bat_oil.transform.position = new Vector3(3, -2, 0);
		spoon.par = Obj("par", false);
		spoon.dau_thia = Obj("dau_thia", false);
		spoon.dau = Obj("dau", false);
		spoon.dau1 = Obj("dau1", false);
		spoon.beef1 = beef1;
		spoon.beef2 = beef2;
		// One mover is passed to both shakers, so salt and pepper share it. It waits above at y 6
		// and comes in to the origin.
		MoveIn pan = Move("move", new Vector3(0, 6, 0), new Vector3(0, 0, 0), new Vector3(0, 6, 0));
		// Ids 2 and 3 match the GameM.dungcu stages the tests step through: at 2 the hint sits on
		// salt, at 3 on pepper.
		muoi salt = Shaker("muoi", 2, new Vector3(-3, 1, 0), beef1, beef2, man1, pan);
		salt.tieu = Shaker("tieu", 3, new Vector3(-3, -1, 0), beef1, beef2, man1, pan).gameObject;
		spoon.muoi = salt.gameObject;
	}

	static void Man4 () {
		Common();
		thia_man4 spoon = Add<thia_man4>("thia");
		spoon.transform.position = new Vector3(3, 0, 0);
		spoon.gameObject.AddComponent<Animator>();
		spoon.beef1 = Obj("beef1", true);
		spoon.beef1.transform.position = new Vector3(-1, -1, 0);
		spoon.oilPan = Obj("oilPan", true);
		spoon.oilPan.transform.position = new Vector3(2, -2, 0);
		spoon.sparkEffect = Obj("sparkEffect", false);
		spoon.dau_thia = Obj("dau_thia", false);
		spoon.stageOneMarker = Obj("stageOneMarker", false);
		spoon.stageTwoMarker = Obj("stageTwoMarker", false);
		spoon.stageThreeMarker = Obj("stageThreeMarker", false);
		spoon.ncsot = Move("ncsot", new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, -6, 0));
		spoon.dialogBox = Obj("dialogBox", true);
		// The dialog and beef image start off screen at x -8. ThreeScoopsOfSauceThenTheResult
		// finds both at x -2 at the end.
		spoon.dialogBox.transform.position = new Vector3(-8, 0, 0);
		spoon.thitbo = Obj("thitbo", true);
		spoon.thitbo.transform.position = new Vector3(-8, 0, 0);
		spoon.loading = Obj("loading", false);
		spoon.confettiPrefab = Particles("confettiPrefab");
		spoon.replay = Add<replay>("replay").gameObject;
		// Replay is added first so its script exists, and only then hidden until the result shows.
		spoon.replay.SetActive(false);
		spoon.resultPanel = Obj("resultPanel", false);
	}

	/// <summary>What every scene holds: the hint and the three sounds.</summary>
	static void Common () {
		Add<HintController>("HintController").hint = Obj("hint", false);
		AudioContainer sounds = Add<AudioContainer>("AudioContainer");
		sounds.gameObject.AddComponent<AudioSource>();
		// The order must match AudioContainer's indexes: 0 cut, 1 play, 2 move.
		sounds.clips = new AudioClip[] { new AudioClip { name = "cut" }, new AudioClip { name = "play" }, new AudioClip { name = "move" } };
	}

	static muoi Shaker (string name, int id, Vector3 position, GameObject beef1, GameObject beef2, GameObject man1, MoveIn move) {
		muoi m = Add<muoi>(name);
		m.transform.position = position;
		m.id = id;
		m.beef1 = beef1;
		m.beef2 = beef2;
		m.man1 = man1;
		m.move = move;
		// Child names derive from the shaker name: "muoi" gives muoi1, muoi2 and par_muoi, while
		// "tieu" gives tieu1, tieu2 and par_tieu.
		m.muoi1 = Obj(name + "1", false);
		m.muoi2 = Obj(name + "2", false);
		m.par = Obj("par_" + name, false);
		return m;
	}

	static MoveIn Move (string name, Vector3 position, Vector3 posIn, Vector3 posOut) {
		MoveIn m = Add<MoveIn>(name);
		m.transform.position = position;
		m.posOut = posOut;
		m.posIn = posIn;
		// Every mover eases out with a sine curve, so it slows into its target.
		m.type = EaseType.EaseOutSine;
		return m;
	}

	/// <summary>A particle prefab: not in the scene until Instantiate copies it.</summary>
	static GameObject Particles (string name) {
		GameObject g = Obj(name, true);
		// Removing the object from Engine.objects keeps it out of Find, Look and Tap. It stays
		// active, so its copies start active.
		Engine.objects.Remove(g);
		// The Renderer is what parti's layer "Effects" and order 5 end up on in each copy, as
		// ParticlesTakeTheirSortingLayerAndOrder checks.
		g.AddComponent<Renderer>();
		parti p = g.AddComponent<parti>();
		p.layer = "Effects";
		p.order = 5;
		return g;
	}

	/// <summary>
	/// Each call makes a new object, even when the name is already in use.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Obj (string name, bool active) {
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	/// <summary>A blank opaque 256×256 placeholder for a food that the knife cuts.</summary>
	static Texture2D White () {
		// Every pixel gets alpha 1, so Clear returns 0 until something clears pixels.
		Texture2D t = new Texture2D(256, 256);
		for (int x = 0; x < 256; x++) {
			for (int y = 0; y < 256; y++) t.SetPixel(x, y, new Color(1, 1, 1, 1));
		}
		return t;
	}
}
