// The example host's scenes: the scene list, and for each scene a builder that makes the objects
// and scripts the scene's code looks up, with the inspector values that code reads. Missing art and
// sound are blank placeholders named after their field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Boot registers the scenes in this order, so a scene's place here is the index its scripts
	/// get in OnLevelWasLoaded. A name passed to Application.LoadLevel that is missing here only
	/// logs an error.
	/// </summary>
	public static readonly string[] List = { "titleCard", "levelSelect", "intro1", "spriteSelection", "Town1", "enterForest",
		"Maze", "searchParty1", "enterWaterfall", "waterfall", "enterCave", "waterfallCave", "searchParty2", "enterAwareness",
		"awareness", "enterRules", "rules", "rulesExit", "town3", "drive1", "capitol", "gameEnd1", "gameEnd2" };

	/// <summary>Starts the game afresh at titleCard, with the persistent GLOBAL and MusicPlayer.</summary>
	public static void Boot(Action<string> loaded = null) {
		// Reset clears objects, scenes, registered resources and the random seed, so Boot can run
		// again for a fresh game.
		Engine.Reset();
		// Engine.Reset leaves GLOBAL's static fields alone, so they are reset here.
		GLOBAL.questNum = 0;
		GLOBAL.pagesObtained = new UnityScript.Lang.Array();
		foreach (string gender in new[] { "maleSpriteAnimation", "femaleSpriteAnimation" })
			Resources.Register(gender, new tk2dSpriteAnimation { name = gender });
		// Placeholders runs after each build and before the new scripts wake, so their Awake and
		// Start already see the placeholder art and sound.
		foreach (string name in List) Engine.AddScene(name, () => { Build(name); Placeholders(); });
		// Subscribed before the first Load so that titleCard is reported too.
		Engine.SceneLoaded += loaded;
		Engine.Load("titleCard");
		// GLOBAL and MusicPlayer are made after the titleCard load, so they are not in its listing
		// and miss its OnLevelWasLoaded. MusicSingleton's Awake, and with it DontDestroyOnLoad,
		// only runs in the first Step.
		Obj("GLOBAL").AddComponent<GLOBAL>();
		GameObject music = Obj("MusicPlayer");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicSingleton>();
		// Run again because the titleCard build's pass ran before MusicSingleton existed, so its
		// clips are still null here.
		Placeholders();
	}

	static void Build(string name) {
		switch (name) {
		case "titleCard":
			GameObject tc = Obj("TextContainer");
			tc.AddComponent<TextContainer>();
			GameObject gui = Obj("GUIController");
			GUIController controller = gui.AddComponent<GUIController>();
			controller.textContainer = tc;
			controller.tcName = "TextContainer";
			Splash("Title", "levelSelect");
			GameObject music = Obj("Music");
			AudioSource source = music.AddComponent<AudioSource>();
			// This clip is named here, so Placeholders leaves it alone. Play records "titleMusic"
			// at build time, so it shows in the first report.
			source.clip = new AudioClip { name = "titleMusic" };
			music.AddComponent<AudioFader>();
			source.Play();
			break;
		case "levelSelect": Obj("LevelSelect").AddComponent<levelSelect>().nextScene = "intro1"; break;
		case "intro1": Splash("Intro", "spriteSelection"); break;
		case "spriteSelection":
			GameObject select = Obj("SpriteSelection");
			select.AddComponent<tk2dAnimatedSprite>();
			select.AddComponent<spriteSelection>().nextScene = "Town1";
			break;
		case "Town1":
			TopDown("Town1_TextContainer", 0, 0);
			Npcs(("Mom", 3, 0), ("Biologist", -4, 0), ("Evita", 0, 3), ("Mayor", 2, 3), ("Estrella", 4, 3), ("Juana", 6, 3),
				("Father Diego", 8, 3), ("Felipe", 0, -3), ("Sol", 2, -3), ("BirdSign", 4, -3), ("TimberSign", 6, -3),
				("HomeSign", 8, -3), ("ChurchSign", 10, 0), ("TownhallSign", 10, 3));
			break;
		case "enterForest": Splash("Forest", "Maze"); break;
		case "Maze":
			TopDown("Maze_TextContainer", 0, 0);
			// These names are the keys Maze_TextContainer fills in dialogueDict and imgDict.
			Npcs(("Camilo", 2, 0), ("Carlos", 0, 2), ("Gabriela", -2, 0), ("Lita", 0, -2), ("Manuel", 2, 2));
			break;
		case "searchParty1": Cutscene(1); break;
		case "enterWaterfall": Splash("Waterfall", "waterfall"); break;
		case "waterfall":
			Camera(Platformer(-6));
			// Pages 1 to 8 lie from x -5.5 to -2 in steps of 0.5, at the player's height of 5.05,
			// starting just right of the player at -6.
			for (int page = 1; page <= 8; page++) Solid(Obj("Page" + page, page * 0.5f - 6, 5.05f, "Page"), 0.2f, 0.2f);
			break;
		case "enterCave": Splash("Cave", "waterfallCave"); break;
		case "waterfallCave":
			// The player starts at x 0, the father at 2 and the door at 4.
			CharacterMotor motor = Platformer(0).GetComponent<CharacterMotor>();
			GameObject father = Obj("Father", 2, 5.1f, "NPC");
			motor.fSprite = father.AddComponent<tk2dAnimatedSprite>();
			motor.fCollider = Solid(father, 0.3f, 0.4f);
			Solid(Obj("Door", 4, 5.2f, "Door"), 0.3f, 0.6f);
			break;
		case "searchParty2": Cutscene(2); break;
		case "enterAwareness": Splash("Market", "awareness"); break;
		case "awareness": Market(); break;
		case "enterRules": Splash("Meeting", "rules"); break;
		case "rules":
			Obj("TextContainer").AddComponent<Rules_TextContainer>();
			GameObject rules = Obj("RulesGUI");
			rules.AddComponent<AudioSource>();
			rules.AddComponent<RulesGUI>();
			break;
		case "rulesExit": Cutscene(3); break;
		case "town3": Cutscene(4); break;
		case "drive1": Splash("Drive", "capitol"); break;
		case "capitol": Capitol(); break;
		case "gameEnd1": Obj("FinalCutsceneManager").AddComponent<FinalCutsceneManager>(); break;
		case "gameEnd2": Splash("The End", "gameEnd2"); break;
		}
	}

	/// <summary>
	/// Every object lies in the z = 0 plane; with no arguments it sits at the origin, untagged.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The box is returned so that callers can make it a trigger or hand it to a script.
	/// </summary>
	static BoxCollider Solid(GameObject go, float width, float height) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		return box;
	}

	static void Splash(string name, string next) { Obj(name).AddComponent<splashScreen>().nextScene = next; }

	static void Camera(GameObject player) { Obj("Main Camera").AddComponent<CameraFollow>().followedObject = player; }

	/// <summary>A top-down scene: text container, GUIController, CollisionManager, "player" and camera.</summary>
	static void TopDown(string tcName, float x, float y) {
		GameObject tc = Obj("TextContainer");
		// The container type is looked up by name in GLOBAL's assembly. A tcName that names no
		// type there gives null, and AddComponent then throws from Activator.CreateInstance.
		tc.AddComponent(typeof(GLOBAL).Assembly.GetType(tcName));
		GameObject gui = Obj("GUIController");
		GUIController controller = gui.AddComponent<GUIController>();
		gui.AddComponent<AudioSource>();
		GameObject manager = Obj("CollisionManager");
		manager.AddComponent<CollisionManager>();
		GameObject player = Obj("player", x, y);
		tk2dAnimatedSprite sprite = player.AddComponent<tk2dAnimatedSprite>();
		player.AddComponent<AudioSource>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.gridOrientation = Orientation.Vertical;
		movement.walkSpeed = 5;
		movement.sprite = sprite;
		movement.myPosition = player.transform;
		movement.collisionManager = manager;
		TextManager tm = player.AddComponent<TextManager>();
		tm.textContainer = tc;
		// The same string as the container's type name, for TextManager and GUIController alike.
		tm.tcName = tcName;
		tm.collisionManager = manager;
		tm.charSprite = sprite;
		controller.player = player;
		controller.textContainer = tc;
		controller.tcName = tcName;
		Camera(player);
	}

	/// <summary>Talkable characters and signs: tagged "NPC" on layer 8, one tile each.</summary>
	static void Npcs(params (string name, float x, float y)[] npcs) {
		foreach (var npc in npcs) {
			GameObject go = Obj(npc.name, npc.x, npc.y, "NPC");
			// Layer 8, the same as Walls uses, with the "NPC" tag setting these apart.
			go.layer = 8;
			go.AddComponent<BoxCollider>();
			go.AddComponent<ZPositionManager>().myPosition = go.transform;
		}
	}

	/// <summary>Walls and doors that the grid walk cannot enter: layer 8, not NPCs.</summary>
	static void Walls(string name, params (float x, float y, float width)[] walls) {
		foreach (var wall in walls) {
			GameObject go = Obj(name, wall.x, wall.y);
			go.layer = 8;
			go.AddComponent<BoxCollider>().size = new Vector3(wall.width, 1, 1);
		}
	}

	static void Cutscene(int number) {
		GUITexture background = Obj("Background").AddComponent<GUITexture>();
		CutsceneManager manager = Obj("CutsceneManager").AddComponent<CutsceneManager>();
		// Cutscenes 1 to 4 belong to searchParty1, searchParty2, rulesExit and town3 in that
		// order.
		manager.cutscene = number;
		manager.backgroundGUI = background;
	}

	/// <summary>The waterfall and cave: GUIController, ground walled at both ends, and "Player" standing on it.</summary>
	static GameObject Platformer(float x) {
		GameObject tc = Obj("TextContainer");
		tc.AddComponent<Waterfall_TextContainer>();
		GameObject gui = Obj("GUIController");
		GUIController controller = gui.AddComponent<GUIController>();
		gui.AddComponent<AudioSource>();
		Solid(Obj("Ground", 0, 4.4f), 40, 1);
		// The walls stand at x -20.5 and 20.5, centred at y 10 and 20 units tall, half a unit past
		// each end of the 40-wide ground.
		foreach (int end in new[] { -1, 1 }) Solid(Obj("Wall", end * 20.5f, 10), 1, 20);
		// The player starts at y 5.05, level with the pages and close to the father's 5.1.
		GameObject player = Obj("Player", x, 5.05f);
		tk2dAnimatedSprite sprite = player.AddComponent<tk2dAnimatedSprite>();
		player.AddComponent<AudioSource>();
		CharacterController body = player.AddComponent<CharacterController>();
		body.radius = 0.1f;
		body.height = 0.3f;
		CharacterMotor motor = player.AddComponent<CharacterMotor>();
		motor.sprite = sprite;
		motor.myTrans = player.transform;
		TextManager tm = player.AddComponent<TextManager>();
		tm.textContainer = tc;
		tm.tcName = "Waterfall_TextContainer";
		tm.charSprite = sprite;
		controller.player = player;
		controller.textContainer = tc;
		controller.tcName = "Waterfall_TextContainer";
		return player;
	}

	/// <summary>The market: the campaigner in a column at the left, and market-goers drifting in
	/// from the right at varied heights.</summary>
	static void Market() {
		GameObject tc = Obj("TextContainer");
		tc.AddComponent<Awareness_TextContainer>();
		GameObject player = Obj("Player", -8, 0);
		// The campaigner's sprite id is 9; the market-goers keep the default, which the host's
		// "ahead" lines print to tell them apart.
		player.AddComponent<tk2dSprite>().spriteId = 9;
		player.AddComponent<AudioSource>();
		// The trigger matters because the engine reports a contact only when one of the two
		// colliders is a trigger; the goers' boxes are solid.
		Solid(player, 1, 1).isTrigger = true;
		AwarenessPlayer campaigner = player.AddComponent<AwarenessPlayer>();
		campaigner.speed = 4;
		GameObject gui = Obj("GUI");
		AwarenessGUI controls = gui.AddComponent<AwarenessGUI>();
		controls.player = player.transform;
		controls.textContainer = tc;
		campaigner.guiObject = gui;
		for (int i = 0; i < 60; i++) {
			// Goer 1 is at (2, -7), goer 2 at (5, 3) and goer 3 at (8, -3). Because 5 and 8 share
			// no factor, every run of 8 goers covers each height from -7 to 7 in steps of 2 once.
			GameObject goer = Obj("Market-goer " + (i + 1), 2 + 3 * i, (i * 5 % 8) * 2 - 7);
			goer.AddComponent<tk2dSprite>();
			Solid(goer, 1, 1);
			AwarenessObstacle obstacle = goer.AddComponent<AwarenessObstacle>();
			obstacle.speed = 2;
			// This is the time that covering the distance from the goer's x to -12 takes at speed
			// 2: goer 1 at x 2 gets 7 seconds, goer 60 at x 179 gets 95.5.
			obstacle.lifetime = (goer.transform.position.x + 12) / obstacle.speed;
		}
	}

	/// <summary>The capitol: outside, the senate room around (104, -23) and the house room around
	/// (110, 35.5). Each aide closes the only open side of the one it guards.</summary>
	static void Capitol() {
		// The player starts outside at (31, -22), beside Senator A.
		TopDown("Capitol_TextContainer", 31, -22);
		Npcs(("Senator A", 33, -22), ("Biologist", 29, -22), ("Mayor", 29, -23), ("Rep. Y", 34, -20), ("Dante", 29, -5));
		Walls("Senate Door", (31.5f, -19, 2));
		Walls("House Door", (27.5f, 0, 2));
		Npcs(("Senator G - Member, Natural Resources Committee", 104, -21), ("Senator C - Chair, Natural Resources Committee", 104, -25),
			("Legislative Aide Z", 106, -23), ("Senator Z", 107, -23), ("Legislative Aide X", 102, -23), ("Senator X - President of the Senate", 101, -23));
		// Senator Z at (107, -23) is walled at (108, -23), (107, -22) and (107, -24), leaving only
		// aide Z's side at 106 open. Senator X at 101 is closed the same way, leaving only aide
		// X's side at 102 open.
		Walls("Senate Wall", (108, -23, 1), (107, -22, 1), (107, -24, 1), (100, -23, 1), (101, -22, 1), (101, -24, 1));
		Npcs(("Representative T", 110, 38), ("Representative E", 111, 38), ("Representative R", 112, 38), ("Representative Q", 113, 38),
			("Representative H", 114, 38), ("Dante ", 109, 38), ("Legislative Aide W", 115, 37),
			("Representative W - Speaker of the Chamber of Representatives", 116, 37));
		Walls("House Wall", (117, 37, 1), (116, 36, 1), (116, 38, 1));
	}

	/// <summary>Unassigned public Texture2D and AudioClip fields get blank placeholders named after the field.</summary>
	static void Placeholders() {
		// Placeholders runs over every live, enabled script, persistent ones included. It fills
		// only null public instance fields whose type is exactly Texture2D or AudioClip; a field
		// already set, by the builder or an earlier pass, is kept.
		foreach (MonoBehaviour script in Engine.Scripts())
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue(script) == null) {
					if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D(1, 1) { name = field.Name });
					else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
				}
	}
}
