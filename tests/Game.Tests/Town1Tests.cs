/*
 * Plays the Town1 scene through key presses and clicks: grid steps and blocked tiles, dialogue
 * that raises GLOBAL.questNum, signs and info boxes, the quest, mute, journal and reset controls,
 * and how CollisionManager keys its table. Most tests start with Town1(), then set the player's
 * tile with Place before pressing keys. Steps within a test build on each other: for example, the
 * facing left by a blocked step lets the next Space reach an NPC. Assertions read screen text,
 * positions, the loaded level name and GLOBAL or Play.Global fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Town1Tests {
	/// <summary>
	/// Boots Town1 and presses Space once, so the tests begin past the text shown at boot. The
	/// quest box test boots without this press so that it can still see the box.
	/// </summary>
	static void Town1() {
		Play.Boot("Town1");
		Play.Press("Space");
	}

	/// <summary>
	/// Writes the position directly, with no movement, so the next key press starts from an exact
	/// tile with z 0.
	/// </summary>
	static void Place(float x, float y) { GameObject.Find("player").transform.position = new Vector3(x, y, 0); }

	[Fact]
	public void WalkingStepsOnTheGridShowsClosedPassagesAndLeadsToTheForestAtQuest2() {
		Town1();
		Place(40, 4);
		Play.Press("Right");
		// A step right from (40, 4) lands on (41, 4) with z -0.001, not the 0 that Place wrote.
		// That tile shows the closed passage message, and Space clears it.
		Assert.Equal(new Vector3(41, 4, -0.001f), Play.At("player"));
		Assert.Contains("This passage is closed for now.", Play.Screen);
		Play.Press("Space");
		Assert.DoesNotContain("This passage is closed for now.", Play.Screen);
		GLOBAL.questNum = 2;
		Place(0, 1);
		// At questNum 2, each Left press from (0, 1) moves exactly one tile down to x -5. The
		// sixth press loads enterForest instead of taking a step.
		for (int x = -1; x >= -5; x--) {
			Play.Press("Left");
			Assert.Equal(x, Play.At("player").x);
		}
		Play.Press("Left");
		Assert.Equal("enterForest", Application.loadedLevelName);
	}

	[Fact]
	public void AStepIntoAnOccupiedTileLeavesThePosition() {
		Town1();
		Place(2, 0);
		Play.Press("Right");
		// A blocked step leaves the position, including z 0, unchanged but still turns the player
		// right. The talk test relies on this to face Mom before pressing Space.
		Assert.Equal(new Vector3(2, 0, 0), Play.At("player"));
		Assert.Equal("right", Play.Get<PlayerMovement>("player").facing);
	}

	[Fact]
	public void TalkingToMomThenTheBiologistMovesTheStoryOn() {
		Town1();
		Place(2, 0);
		Play.Press("Right");
		Play.Press("Space");
		Assert.Contains("Mom:", Play.Screen);
		Assert.Contains("momImg", Play.Screen);
		Assert.Contains("I am so glad to see you", Play.Screen);
		// Nine presses run Mom's lines to the end, which sets questNum to 1 and shows the new
		// quest text.
		Play.Repeat(9, "Space");
		Assert.Equal(1, GLOBAL.questNum);
		Assert.Contains("Find the biologist", Play.Screen);
		Play.Press("Space");
		Play.Press("Space");
		// After the quest box is pressed away, Space again faces Mom and gets her line for quest
		// 1.
		Assert.Contains("Have you found the biologist yet?", Play.Screen);
		Play.Press("Space");
		Place(-3, 0);
		Play.Press("Left");
		Play.Press("Space");
		Assert.Contains("It is good to see you. I only regret the tragic circumstances.", Play.Screen);
		Play.Repeat(9, "Space");
		Assert.Equal(2, GLOBAL.questNum);
		Town1_TextContainer tc = Play.Get<Town1_TextContainer>("TextContainer");
		// Called directly after questNum reaches 2, so dialogueDict holds the biologist's first
		// line for that quest.
		tc.NextDialogue();
		Assert.Equal("Have you found your father in the forest behind me yet? Ask the farmers there which way he went.", tc.dialogueDict["Biologist"][0]);
	}

	[Fact]
	public void ASignShowsItsTextInTheInfoBoxTheBirdSignSingsOnceAndTheCapitalBoxLeadsToTheCapitol() {
		Town1();
		Place(4, -2);
		Play.Press("Down");
		// Cleared after the move, so only sounds from the sign's presses are counted.
		Engine.sounds.Clear();
		Play.Press("Space");
		Assert.Contains("cerulean warblers", Play.Screen);
		// Sign text appears in the info box without a speaker label.
		Assert.DoesNotContain("BirdSign:", Play.Screen);
		Play.Press("Space");
		Play.Press("Space");
		// Two further presses leave exactly one cerulean_warbler entry, so the song plays only
		// once.
		Assert.Equal(new[] { "cerulean_warbler" }, Engine.sounds);
		Play.Global.DisplayInfo("capital");
		// One step is needed before the capital text appears, and Space on it loads capitol.
		Engine.Step();
		Assert.Contains("a day's drive from here", Play.Screen);
		Play.Press("Space");
		Assert.Equal("capitol", Application.loadedLevelName);
	}

	[Fact]
	public void SpaceFacingAnEmptyTileStartsNoTalk() {
		Town1();
		Play.Press("Space");
		Assert.False(Play.Get<TextManager>("player").interacting);
	}

	[Fact]
	public void TheQuestBoxTogglesWithHAndHelpAndComesBackAfterAMinuteAtQuest0() {
		Play.Boot("Town1");
		Assert.Contains("Find your mother", Play.Screen);
		Play.Press("H");
		Assert.DoesNotContain("Find your mother", Play.Screen);
		Play.Click("helpImg");
		Assert.Contains("Find your mother", Play.Screen);
		Play.Click("helpImg");
		Assert.DoesNotContain("Find your mother", Play.Screen);
		Engine.Run(59);
		Assert.DoesNotContain("Find your mother", Play.Screen);
		Engine.Run(1);
		Assert.Contains("Find your mother", Play.Screen);
	}

	[Fact]
	public void MuteTogglesTheVolumeAndIsKeptForTheNextScene() {
		Town1();
		// M sets AudioListener.volume to 0 and swaps in the mute icon. That state is still shown
		// after Maze loads. Clicking the icon there restores volume 1 and clears
		// Play.Global.muted.
		Play.Press("M");
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("muteImg", Play.Screen);
		Play.Load("Maze");
		Assert.Contains("muteImg", Play.Screen);
		Play.Click("muteImg");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(!Play.Global.muted);
		Assert.Contains("volumeImg", Play.Screen);
	}

	[Fact]
	public void TheJournalListsNineSlotsAndAnUnfoundPageSaysSo() {
		Town1();
		Play.Click("journalImg");
		// 13 buttons means nine slots after four other buttons, so Skip(4) takes the first slot.
		// It is clicked one unit inside its corner. No page has been found, so the not found text
		// shows.
		Assert.Equal(13, Engine.drawn.Count(d => d.kind == "button"));
		GUI.Drawn slot = Engine.drawn.Where(d => d.kind == "button").Skip(4).First();
		Engine.Click(slot.rect.x + 1, slot.rect.y + 1);
		Engine.Run(0.1f);
		Assert.Contains("You have not found this entry yet.", Play.Screen);
		Play.Click("journalImg");
		Assert.DoesNotContain("You have not found this entry yet.", Play.Screen);
		// Closing the journal must give control back to the player.
		Assert.True(Play.Get<PlayerMovement>("player").canControl);
	}

	[Fact]
	public void ResetAsksThenReturnsToLevelSelectWithItsMusicAndNoLobbyingState() {
		Town1();
		const string ask = "Resetting the game will undo any progress";
		// The first click only asks for confirmation, and Space cancels. Two clicks in a row
		// confirm: levelSelect loads with levelSelectMusic, and quizProg and inSenate, set by hand
		// just before, go back to 0 and false.
		Play.Click("resetIconImg");
		Assert.Contains(ask, Play.Screen);
		Play.Press("Space");
		Assert.DoesNotContain(ask, Play.Screen);
		Play.Global.quizProg = 3;
		Play.Global.inSenate = true;
		Play.Click("resetIconImg");
		Play.Click("resetIconImg");
		Assert.Equal("levelSelect", Application.loadedLevelName);
		Assert.Equal("levelSelectMusic", Play.Get<AudioSource>("MusicPlayer").clip.name);
		Assert.Equal(0, Play.Global.quizProg);
		Assert.False(Play.Global.inSenate);
	}

	[Fact]
	public void CollisionManagerKeysAnNpcByItsCenterAndTerrainByEveryCell() {
		Play.Boot();
		GameObject npc = new GameObject("Mom") { tag = "NPC", layer = 8 };
		npc.transform.position = new Vector3(3, 2, 0);
		npc.AddComponent<BoxCollider>();
		GameObject wall = new GameObject("Wall") { layer = 8 };
		wall.transform.position = new Vector3(2, 5, 0);
		wall.AddComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		CollisionManager manager = new GameObject("CollisionManager").AddComponent<CollisionManager>();
		// One step lets the manager build its table. Keys are x and y joined by a comma and space.
		Engine.Step();
		// The NPC-tagged object gets one key at its center. The untagged wall, 3 wide at x 2,
		// spans 0.5 to 3.5, so it gets cells 1, 2 and 3 on row 5.
		Assert.Equal(new[] { "1, 5", "2, 5", "3, 5", "3, 2" }.OrderBy(k => k), manager.collisionDict.Keys.OrderBy(k => k));
		Assert.Same(npc, manager.collisionDict["3, 2"]);
		Assert.Same(wall, manager.collisionDict["2, 5"]);
	}
}
