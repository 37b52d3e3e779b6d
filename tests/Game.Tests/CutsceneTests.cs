/*
 * Steps through cutscenes with Space: the search party from quest 3, backgrounds that depend on
 * scene and the player's gender, and the two ending screens. Each test boots fresh, sets GLOBAL
 * state before loading, and reads the drawn text and the Background GUITexture.
 */
using UnityEngine;
using Xunit;

public class CutsceneTests {
	[Fact]
	public void ACutsceneStepsThroughItsLinesAndLoadsTheNextScene() {
		Play.Boot();
		GLOBAL.questNum = 3;
		Play.Load("searchParty1");
		// Loading this scene is expected to move the quest from 3 to 4.
		Assert.Equal(4, GLOBAL.questNum);
		Assert.Equal("boyBG1", Play.Get<GUITexture>("Background").texture.name);
		Assert.Contains("Priest", Play.Screen);
		Assert.Contains("priestImg", Play.Screen);
		Assert.Contains("we organized a search party", Play.Screen);
		Play.Press("Space");
		Assert.Contains("mayorImg", Play.Screen);
		Play.Repeat(5, "Space");
		Assert.Contains("Take the path behind your parents' house.", Play.Screen);
		Play.Press("Space");
		Assert.Equal("enterWaterfall", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("searchParty2", 0, "boyBG2", "enterAwareness")]
	[InlineData("searchParty2", 1, "girlBG2", "enterAwareness")]
	[InlineData("town3", 1, "girlBG1", "drive1")]
	[InlineData("rulesExit", 1, "", "town3")]
	public void TheBackgroundFollowsSceneAndGender(string scene, int gender, string background, string next) {
		Play.Boot();
		Play.Global.playerGender = gender;
		Play.Load(scene);
		Texture texture = Play.Get<GUITexture>("Background").texture;
		// A scene without a background texture is read here as an empty name.
		Assert.Equal(background, texture ? texture.name : "");
		// At most 30 presses, so a scene that never moves on fails the next assertion instead of
		// looping.
		for (int line = 0; line < 30 && Application.loadedLevelName == scene; line++) Play.Press("Space");
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void TheEndingShowsItsLinesThenTheLastScreen() {
		Play.Boot("gameEnd1");
		Assert.Contains("You did it! With your help", Play.Screen);
		Play.Press("Space");
		Assert.Contains("payment for environmental services", Play.Screen);
		Play.Press("Space");
		Assert.Equal("gameEnd2", Application.loadedLevelName);
		Play.Press("Space");
		// gameEnd2 is the last screen, so Space leaves it in place.
		Assert.Equal("gameEnd2", Application.loadedLevelName);
	}
}
