/*
 * Plays the capitol scene with the presses a player would make, each test starting from quest 8
 * and the arrival message. Walk presses a list of directions, Talk presses Space and then Finish
 * keeps pressing while a talk or quest box is open, and Answer spaces through to a quiz before
 * moving down to an answer. The tests share the static GLOBAL.questNum: they set it to skip ahead
 * and assert it to follow the quest from 8 to 14. Routes are fixed press counts, so a change to
 * the map or the order of talks changes who each press reaches.
 */
using UnityEngine;
using Xunit;

public class CapitolTests {
	/// <summary>
	/// Both lookups run again on every use, so they follow the objects of whatever scene is loaded
	/// at that moment.
	/// </summary>
	static TextManager Tm { get { return Play.Get<TextManager>("player"); } }
	static GUIController Gui { get { return Play.Get<GUIController>("GUIController"); } }

	/// <summary>
	/// The quest is set between boot and load, so the scene sees quest 8 from its first frame; the
	/// Space then dismisses the arrival message.
	/// </summary>
	static void Capitol() {
		Play.Boot();
		GLOBAL.questNum = 8;
		Play.Load("capitol");
		Assert.Contains("You have arrived in the capital.", Play.Screen);
		Play.Press("Space");
	}

	static void Walk(params string[] steps) { foreach (string step in steps) Play.Press(step); }

	/// <summary>
	/// Sets the position directly instead of walking, so the next press starts from a known spot
	/// such as a door.
	/// </summary>
	static void Place(float x, float y) { GameObject.Find("player").transform.position = new Vector3(x, y, 0); }

	/// <summary>Space through the talk up to its quiz, then the answer at the given place.</summary>
	static void Answer(int answer) {
		// At most ten presses; if no quiz opens, the assertion below fails instead of the loop
		// running on.
		for (int i = 0; i < 10 && !Tm.quiz; i++) Play.Press("Space");
		Assert.True(Tm.quiz);
		// Each Down moves one place from the first answer, so Answer(3) picks the fourth; this
		// relies on a quiz opening at its first answer, which the wrong-answer test checks.
		for (int i = 0; i < answer; i++) Play.Press("Down");
		Play.Press("Space");
	}

	static void Finish() {
		// Stops after 20 presses, when the scene changes (the last answer loads gameEnd1), or once
		// neither a talk nor a quest box is open.
		for (int i = 0; i < 20 && Application.loadedLevelName == "capitol" && (Tm.interacting || Gui.questDisplay); i++) Play.Press("Space");
	}

	static void Talk() {
		Play.Press("Space");
		Finish();
	}

	static void EnterSenate() {
		Walk("Right", "Right");
		Talk();
		Walk("Up", "Up", "Up");
	}

	/// <summary>From the house's entry: Representative T's quiz, then Representative E's.</summary>
	static void WinRepresentativesTAndE() {
		Walk("Up", "Up");
		Answer(3);
		Finish();
		Walk("Right", "Up");
		Answer(1);
		Finish();
	}

	static string Music { get { return Play.Get<AudioSource>("MusicPlayer").clip.name; } }

	/// <summary>
	/// Whole quest: the Senate takes the quest from 9 to 13, the House from 14 on, and the last
	/// correct answer loads gameEnd1.
	/// </summary>
	[Fact]
	public void LobbyingBothChambersPassesTheLawAndEndsTheGame() {
		Capitol();
		Assert.Equal("city", Music);
		EnterSenate();
		Assert.Equal(9, GLOBAL.questNum);
		Assert.Equal(new Vector3(104, -23, -0.001f), Play.At("player"));
		Assert.Contains("8:00 AM", Play.Screen);
		Assert.Contains("You: 0/4", Play.Screen);
		Assert.Contains("Dante: 0/4", Play.Screen);
		Assert.Equal("legislature", Music);
		Walk("Up", "Up");
		Talk();
		Assert.Equal(10, GLOBAL.questNum);
		Walk("Down", "Down", "Down");
		// Answer 3 is the right one for the first Senate quiz and takes the count from 0 to 2 of
		// 4.
		Answer(3);
		Assert.Contains("That's correct!", Play.Screen);
		Finish();
		Assert.Contains("You: 2/4", Play.Screen);
		Walk("Up", "Right", "Right");
		Talk();
		// After that talk the aide is no longer in the scene.
		Assert.False(GameObject.Find("Legislative Aide Z"));
		Walk("Right", "Right");
		Answer(0);
		Finish();
		Walk("Left", "Left", "Left", "Left");
		Talk();
		Walk("Left", "Left");
		Talk();
		Assert.Equal(13, GLOBAL.questNum);
		Assert.Equal(new Vector3(32, -22, -0.001f), Play.At("player"));
		Assert.Equal("city", Music);
		Walk("Left", "Left");
		// Seventeen presses north between the buildings; the count is tied to the map.
		for (int i = 0; i < 17; i++) Play.Press("Up");
		Walk("Left");
		Talk();
		Assert.Equal(14, GLOBAL.questNum);
		Walk("Up", "Up", "Up", "Up", "Left", "Left", "Up");
		Assert.Equal(new Vector3(110, 35.5f, -0.001f), Play.At("player"));
		Assert.Contains("2:00 PM", Play.Screen);
		Assert.Contains("You: 0/6", Play.Screen);
		Assert.Equal("legislature", Music);
		WinRepresentativesTAndE();
		Walk("Right", "Up");
		Talk();
		Walk("Right", "Up");
		Talk();
		// The two talks without a quiz take the count from 2 to 4 of 6.
		Assert.Contains("You: 4/6", Play.Screen);
		Walk("Right", "Up");
		Answer(2);
		Finish();
		Walk("Right");
		Talk();
		Walk("Right", "Right");
		Answer(2);
		Assert.Contains("Success!", Play.Screen);
		Finish();
		Assert.Equal("gameEnd1", Application.loadedLevelName);
	}

	/// <summary>
	/// A wrong answer (2 where 3 is right) moves the clock from 8:00 into 8:1x and still gives 1 of
	/// 4; the quest stays 10, and the retry's Answer(3) only lands right if the cursor starts at
	/// the first answer again.
	/// </summary>
	[Fact]
	public void AWrongQuizAnswerCostsTenMinutesAndTheNextQuizStartsAtItsFirstAnswer() {
		Capitol();
		EnterSenate();
		Walk("Up", "Up");
		Talk();
		Walk("Down", "Down", "Down");
		Answer(2);
		Assert.Contains("That's not quite right...", Play.Screen);
		Assert.Contains("8:1", Play.Screen);
		Assert.Contains("You: 1/4", Play.Screen);
		Finish();
		Assert.Equal(10, GLOBAL.questNum);
		Answer(3);
		Assert.Contains("That's correct!", Play.Screen);
	}

	[Fact]
	public void DanteWinningTheSenateRestartsTheRoom() {
		Capitol();
		EnterSenate();
		Walk("Up", "Up");
		Talk();
		// Engine.Run advances play time: after 60 seconds Dante has one Senate supporter, and by
		// 240 he has won, which resets both counts, puts the player back at the Senate entry and
		// brings back Senator G's greeting.
		Engine.Run(60);
		Assert.Contains("Dante: 1/4", Play.Screen);
		Engine.Run(180);
		Assert.Contains("Dante has won over more support in the Senate", Play.Screen);
		Assert.Contains("Dante: 0/4", Play.Screen);
		Assert.Contains("You: 0/4", Play.Screen);
		Assert.Equal(new Vector3(104, -23, -0.001f), Play.At("player"));
		Assert.Equal("Welcome, any friend of Senator A is a friend of mine.  Your community forestry law sounds like a promising idea, and I support it.",
			Play.Get<Capitol_TextContainer>("TextContainer").dialogueDict["Senator G - Member, Natural Resources Committee"][0]);
		Walk("Up", "Up");
		Talk();
		Assert.Equal(10, GLOBAL.questNum);
	}

	[Fact]
	public void DanteWinningTheHouseRestartsItAndItCanBeWonAgain() {
		Capitol();
		// Set after the load, so the scene has already started at quest 8 when the quest jumps to
		// 14.
		GLOBAL.questNum = 14;
		Place(28, -1);
		Walk("Up");
		WinRepresentativesTAndE();
		Assert.Contains("You: 2/6", Play.Screen);
		Engine.Run(360);
		Assert.Contains("Dante has won over more support in the House", Play.Screen);
		// Inside the House again, Space clears Dante's message, and the same two quizzes bring the
		// count back to 2 of 6.
		Place(110, 36);
		Play.Press("Space");
		WinRepresentativesTAndE();
		Assert.Contains("You: 2/6", Play.Screen);
	}

	/// <summary>
	/// Each door is tried at a quest where it stays shut: the Senate door before Senator A, the
	/// House door before quest 13, and again at 13, where the player is not moved; then the Senate
	/// door after the Senators are convinced.
	/// </summary>
	[Fact]
	public void TheDoorsOpenOnlyAtTheirQuests() {
		Capitol();
		Walk("Up", "Up", "Up");
		Assert.Contains("Talk to Senator A and come back.", Play.Screen);
		Play.Press("Space");
		Place(28, -1);
		Play.Press("Up");
		Assert.Contains("until you have talked to everyone in the building below", Play.Screen);
		Play.Press("Space");
		GLOBAL.questNum = 13;
		Play.Press("Up");
		Assert.Equal(new Vector3(28, -1, 0), Play.At("player"));
		Place(31, -20);
		Play.Press("Up");
		Assert.Contains("You have already convinced the Senators.", Play.Screen);
	}

	/// <summary>
	/// Calls the stage methods directly, without playing: NextDialogue after senateDialogue reaches
	/// stage 3, and after houseDialogue stage 8.
	/// </summary>
	[Fact]
	public void TheTextContainerMovesThroughItsStagesInOrder() {
		Capitol();
		Capitol_TextContainer tc = Play.Get<Capitol_TextContainer>("TextContainer");
		tc.NextDialogue();
		Assert.Equal("Begin in the Senate.  That's the southern building.  Remember, Senator G can help you.", tc.dialogueDict["Senator A"][0]);
		tc.senateDialogue();
		tc.NextDialogue();
		Assert.Equal(3, tc.currentDialogue);
		Assert.Contains("quiz", tc.dialogueDict["Senator C - Chair, Natural Resources Committee"]);
		tc.houseDialogue();
		tc.NextDialogue();
		Assert.Equal(8, tc.currentDialogue);
		Assert.Contains("quiz", tc.dialogueDict["Representative E"]);
	}
}
