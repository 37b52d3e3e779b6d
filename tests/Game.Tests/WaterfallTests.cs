/*
 * Drives the waterfall and waterfallCave scenes with key presses and holds: collecting journal
 * pages, the exit that waits for them, CharacterMotor jumping and landing, and the father's talk
 * that opens the cave door. Waterfall() sets quest 4, marks page 0 as taken and counts one page
 * before loading, so eight pages remain. RunUntil repeats press-and-step until a condition holds.
 * CloseMenus presses Space while any GUIController journal or quest flag is set.
 */
using UnityEngine;
using Xunit;

public class WaterfallTests {
	/// <summary>
	/// Quest and page state are written before Play.Load, so they are already in place when the
	/// scene loads. pagesObtained marks each page index with "y" or "n".
	/// </summary>
	static void Waterfall() {
		Play.Boot();
		GLOBAL.questNum = 4;
		GLOBAL.pagesObtained[0] = "y";
		Play.Global.totalPages = 1;
		Play.Load("waterfall");
	}

	static GUIController Gui { get { return Play.Get<GUIController>("GUIController"); } }

	static void RunUntil(string button, System.Func<bool> done) {
		// The condition is checked before each round, and the loop is capped at 1000 rounds. The
		// final assert makes a walk that never reaches its target fail instead of running on.
		for (int i = 0; i < 1000 && !done(); i++) { Engine.Press(button); Engine.Step(); }
		Assert.True(done());
	}

	static void CloseMenus() {
		// Capped at 20 presses; it stops as soon as none of the three GUIController flags is set.
		for (int i = 0; i < 20 && (Gui.journalDisplay || Gui.journalUI || Gui.questDisplay); i++) Play.Press("Space");
	}

	[Fact]
	public void PagesAlongTheGroundFillTheJournalAndTheNinthOpensTheWayToTheCave() {
		Waterfall();
		Assert.Contains("Your father's journal pages are scattered", Play.Screen);
		Play.Press("Space");
		Play.Press("H");
		// With page 0 taken and totalPages at 1, the help text counts the 8 pages the loop below
		// collects as Page1 to Page8.
		Assert.Contains("You still need to find 8 more page(s).", Play.Screen);
		Play.Press("H");
		GameObject.Find("Player").transform.position = new Vector3(-7.7f, 5.05f, 0);
		Engine.Run(0.1f);
		// At x -7.7 the exit is refused while pages are missing, and the scene stays loaded.
		Assert.Contains("You can't leave yet.", Play.Screen);
		Assert.Equal("waterfall", Application.loadedLevelName);
		GameObject.Find("Player").transform.position = new Vector3(-6, 5.05f, 0);
		// Walking right from x -6 reaches each page in turn. Taking one marks its index "y",
		// removes its object and opens the entry, which Space closes.
		for (int page = 1; page <= 8; page++) {
			RunUntil("Right", () => Gui.journalDisplay);
			Assert.Equal("y", GLOBAL.pagesObtained[page]);
			Assert.False(GameObject.Find("Page" + page));
			Assert.Contains("Research Journal Entry", Play.Screen);
			Play.Press("Space");
			Assert.DoesNotContain("Research Journal Entry", Play.Screen);
			CloseMenus();
		}
		// After the eighth page questNum is 5, and walking left now loads enterCave.
		Assert.Equal(5, GLOBAL.questNum);
		RunUntil("Left", () => Application.loadedLevelName != "waterfall");
		Assert.Equal("enterCave", Application.loadedLevelName);
	}

	[Fact]
	public void AJumpLeavesTheGroundAndLandingSetsGroundedAgainAndGivesASpentAirJumpBack() {
		Waterfall();
		Play.Press("Space");
		CharacterMotor motor = Play.Get<CharacterMotor>("Player");
		// A second of running settles the player on the ground at y 5.05. A 0.1 s Space hold then
		// lifts the player above 5.1, and two seconds later the player lands again at 5.05 to
		// three decimals.
		Engine.Run(1);
		Assert.True(motor.grounded);
		Engine.Hold("Space", 0.1f);
		Engine.Run(0.2f);
		Assert.False(motor.grounded);
		Assert.True(Play.At("Player").y > 5.1f);
		Engine.Run(2);
		Assert.True(motor.grounded);
		Assert.Equal(5.05f, Play.At("Player").y, 3);
		// With airJumpEnabled set, a press while airborne uses it up, and landing sets it back to
		// true.
		motor.jumping.airJumpEnabled = true;
		Engine.Hold("Space", 0.1f);
		Engine.Run(0.2f);
		Play.Press("Space");
		Assert.False(motor.jumping.airJumpEnabled);
		Engine.Run(2);
		Assert.True(motor.grounded);
		Assert.True(motor.jumping.airJumpEnabled);
	}

	[Fact]
	public void APagesNumberComesFromItsName() {
		Waterfall();
		Play.Press("Space");
		// Page6 is moved next to the start, so it is the first page touched. Only index 6 becomes
		// "y" while index 1 stays "n", so the index comes from the object's name. Its entry reads
		// April 14.
		GameObject.Find("Page6").transform.position = new Vector3(-5.7f, 5.05f, 0);
		RunUntil("Right", () => Gui.journalDisplay);
		Assert.Equal("y", GLOBAL.pagesObtained[6]);
		Assert.Equal("n", GLOBAL.pagesObtained[1]);
		Assert.Contains("Research Journal Entry April 14", Play.Screen);
	}

	[Fact]
	public void TouchingTheFatherStartsHisTalkAndTheDoorThenLeadsOn() {
		Play.Boot();
		GLOBAL.questNum = 5;
		Play.Load("waterfallCave");
		TextManager tm = Play.Get<TextManager>("Player");
		// Walking right until interacting shows the father playing StandUp, with his collider
		// turned off. The loop of up to 20 presses ends the talk and sets questNum to 6. One more
		// Space comes before walking right loads searchParty2.
		RunUntil("Right", () => tm.interacting);
		Assert.True(Play.Get<tk2dAnimatedSprite>("Father").IsPlaying("StandUp"));
		Assert.False(Play.Get<BoxCollider>("Father").enabled);
		Assert.Contains("fatherImg", Play.Screen);
		Assert.Contains("I knew you would come!", Play.Screen);
		for (int i = 0; i < 20 && tm.interacting; i++) Play.Press("Space");
		Assert.Equal(6, GLOBAL.questNum);
		Play.Press("Space");
		RunUntil("Right", () => Application.loadedLevelName != "waterfallCave");
		Assert.Equal("searchParty2", Application.loadedLevelName);
	}

	[Fact]
	public void TheDoorDoesNothingBeforeTheTalk() {
		Play.Boot();
		GLOBAL.questNum = 5;
		Play.Load("waterfallCave");
		GameObject.Find("Player").transform.position = new Vector3(3.5f, 5.05f, 0);
		Engine.Hold("Right", 2);
		Engine.Run(2);
		Assert.Equal("waterfallCave", Application.loadedLevelName);
		// Before the talk, holding right for 2 s from x 3.5 stops the player at 3.75, that is 4 -
		// 0.15 - 0.1, and waterfallCave stays loaded.
		Assert.Equal(4 - 0.15f - 0.1f, Play.At("Player").x, 3);
	}
}
