/*
 * Plays the Maze scene from quest 2: walking to each farmer and talking, then reaching the camp,
 * which gives the first page, moves the quest to 3 and leads on to searchParty1. Talk here loops
 * only while the player's TextManager is interacting.
 */
using UnityEngine;
using Xunit;

public class MazeTests {
	static void Maze() {
		Play.Boot();
		GLOBAL.questNum = 2;
		Play.Load("Maze");
	}

	/// <summary>Space to start a talk facing someone, then Space until it ends.</summary>
	static void Talk() {
		Play.Press("Space");
		// At most 20 more presses, stopping once the talk ends.
		for (int i = 0; i < 20 && Play.Get<TextManager>("player").interacting; i++) Play.Press("Space");
	}

	[Fact]
	public void TalkingToTheFiveFarmersFindsTheCampThePageAndTheWayBack() {
		Maze();
		Play.Press("Right");
		Play.Press("Right");
		Talk();
		Play.Press("Left");
		Play.Press("Left");
		Play.Press("Left");
		Talk();
		Play.Press("Right");
		Play.Press("Down");
		Play.Press("Down");
		Talk();
		Play.Press("Up");
		Play.Press("Up");
		Play.Press("Up");
		Talk();
		Play.Press("Right");
		Play.Press("Up");
		Play.Press("Right");
		// Cleared so that the chainsaw can come only from this Space.
		Engine.sounds.Clear();
		Play.Press("Space");
		Assert.Contains("chainsaw", Engine.sounds);
		Assert.Contains("manuelImg", Play.Screen);
		Play.Press("Space");
		Assert.Contains("You reach your father's camp.", Play.Screen);
		Play.Press("Space");
		Play.Press("Space");
		Assert.Equal("y", GLOBAL.pagesObtained[0]);
		Assert.Equal(3, GLOBAL.questNum);
		Assert.Contains("After months of research", Play.Screen);
		Play.Press("Space");
		Play.Press("Space");
		Assert.Contains("Dante and his thugs would do anything", Play.Screen);
		Play.Press("Space");
		Assert.Contains("Return to the village", Play.Screen);
		Play.Press("Space");
		Assert.Equal("searchParty1", Application.loadedLevelName);
	}

	[Fact]
	public void AFarmerTalkedToTwiceCountsOnceAndTheQuestBoxKeepsThePlayerInTheMaze() {
		Maze();
		Play.Press("Right");
		Play.Press("Right");
		Talk();
		Talk();
		// Talking twice to the same farmer removes one name from remainingMaze.
		Assert.Equal(new[] { "Carlos", "Gabriela", "Lita", "Manuel" }, Play.Get<GUIController>("GUIController").remainingMaze);
		// H shows the names still to find; Space closes the box without leaving the maze.
		Play.Press("H");
		Assert.Contains("You still need to find: Carlos, Gabriela, Lita, Manuel", Play.Screen);
		Play.Press("Space");
		Assert.Equal("Maze", Application.loadedLevelName);
		Assert.DoesNotContain("You still need to find", Play.Screen);
	}
}
