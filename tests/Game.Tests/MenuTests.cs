/*
 * Checks the menu scenes: Space on the title and splash screens, the level select's presets of
 * quest, pages and page count for each pick, and the gender stored by the character select.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void SpaceMovesFromTitleAndSplashesButTheLastSplashStays() {
		Play.Boot();
		Play.Press("Space");
		Assert.Equal("levelSelect", Application.loadedLevelName);
		Play.Load("enterForest");
		Play.Press("Space");
		Assert.Equal("Maze", Application.loadedLevelName);
		Play.Load("gameEnd2");
		Play.Press("Space");
		Assert.Equal("gameEnd2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectPresetsTheGameForThePickAndLoadsIt() {
		Play.Boot("levelSelect");
		// Each arrow press is expected to set GLOBAL for the new pick at once, before Space loads
		// the level.
		Play.Press("Left");
		Assert.Equal(8, GLOBAL.questNum);
		Assert.Contains("capitalImg", Play.Screen);
		Play.Press("Right");
		Play.Press("Down");
		Assert.Equal(4, GLOBAL.questNum);
		Assert.Equal(new object[] { "y", "n" }, new[] { GLOBAL.pagesObtained[0], GLOBAL.pagesObtained[1] });
		Assert.Equal(1, Play.Global.totalPages);
		Play.Press("Up");
		Assert.Equal(0, GLOBAL.questNum);
		Assert.Equal(0, Play.Global.totalPages);
		Play.Press("Right");
		Play.Press("Right");
		Assert.Contains("marketImg", Play.Screen);
		Play.Press("Space");
		Assert.Equal("awareness", Application.loadedLevelName);
		Assert.Equal(7, GLOBAL.questNum);
		Assert.Equal(9, Play.Global.totalPages);
		// Picking the market sets quest 7, 9 pages, and every page to y.
		Assert.All(GLOBAL.pagesObtained.Cast<object>(), page => Assert.Equal("y", page));
	}

	[Fact]
	public void CharacterSelectStoresTheGenderThatPicksTheSpriteLibrary() {
		Play.Boot("spriteSelection");
		Assert.Contains("boyimg", Play.Screen);
		Play.Press("Right");
		Assert.Contains("girlimg", Play.Screen);
		Play.Press("Space");
		Assert.Equal(1, Play.Global.playerGender);
		Assert.Equal("Town1", Application.loadedLevelName);
		// One more frame lets Town1 pick the sprite library from the stored gender.
		Engine.Step();
		Assert.Equal("femaleSpriteAnimation", Play.Get<tk2dAnimatedSprite>("player").anim.name);
	}
}
