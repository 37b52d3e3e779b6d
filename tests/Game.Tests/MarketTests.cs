/*
 * Plays the awareness market, where the campaigner wins support from four groups by meeting
 * market-goers. Bump takes market-goers from number 60 downward through the static counter next,
 * gives each the sprite under test, and moves the player onto it for one frame. Support is read
 * from AwarenessPlayer's fields and from the slider values drawn on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MarketTests {
	static AwarenessPlayer Campaigner { get { return Play.Get<AwarenessPlayer>("Player"); } }
	/// <summary>
	/// Static, so it outlives a test; Market sets it back to 60 each time.
	/// </summary>
	static int next = 60;

	static void Market() {
		Play.Boot("awareness");
		next = 60;
	}

	/// <summary>Only the market-goers that Bump uses stay, so that none wanders into the campaigner.</summary>
	static void Clear() {
		for (int i = 1; i <= 20; i++) Object.Destroy(GameObject.Find("Market-goer " + i));
	}

	/// <summary>The campaigner meets the next market-goer, dressed as the given sprite.</summary>
	static void Bump(int spriteId) {
		// Post-decrement: the first Bump after Market uses Market-goer 60, the next one 59.
		GameObject goer = GameObject.Find("Market-goer " + next--);
		goer.GetComponent<tk2dSprite>().spriteId = spriteId;
		Transform player = GameObject.Find("Player").transform;
		Vector3 home = player.position;
		// One frame on the goer and one frame back, so the meeting happens once; the goer is then
		// expected to be gone.
		player.position = goer.transform.position;
		Engine.Step();
		player.position = home;
		Engine.Step();
		Assert.False(GameObject.Find(goer.name));
	}

	[Fact]
	public void WinningAllFourGroupsLeadsToTheRulesMeeting() {
		Market();
		Clear();
		Assert.Contains("Raise awareness about the plight of the forest", Play.Screen);
		Play.Press("Space");
		// Hold and then Run keep the key down for that long: 3 seconds up ends with y between 7.5
		// and 7.6, and 5 seconds down ends between -7.85 and -7.75.
		Engine.Hold("Up", 3);
		Engine.Run(3);
		Assert.InRange(Play.At("Player").y, 7.5f, 7.6f);
		Engine.Hold("Down", 5);
		Engine.Run(5);
		Assert.InRange(Play.At("Player").y, -7.85f, -7.75f);
		Play.Click("studentSqr");
		Assert.Equal(15, Play.Get<tk2dSprite>("Player").spriteId);
		Engine.sounds.Clear();
		Bump(6);
		// The first meeting sets farmerRep to 4, plays only the grunt and shows the farmers'
		// reply.
		Assert.Equal(4, Campaigner.farmerRep);
		Assert.Equal(new[] { "grunt" }, Engine.sounds);
		Assert.Contains("we coffee farmers have a strong union", Play.Screen);
		Play.Press("Space");
		foreach (var group in new[] { ("farmerSqr", 5, "coffee farmers have agreed"), ("studentSqr", 16, "convinced the other students"),
			("fisherSqr", 10, "fishermen have agreed"), ("artisanSqr", 1, "") }) {
			Play.Click(group.Item1);
			while (!Engine.drawn.Any(d => d.kind == "box")) Bump(group.Item2);
			Assert.Contains(group.Item3, Play.Screen);
			// After the artisans the box stays for the all-groups message, so no Space here.
			if (group.Item1 != "artisanSqr") Play.Press("Space");
		}
		// Every one of the four sliders ends at 8, where the next test shows that support stops.
		Assert.Equal(new[] { 8f, 8f, 8f, 8f }, Engine.drawn.Where(d => d.kind == "slider").Select(d => d.value));
		Assert.Contains("The coffee farmers, artisans, students and fisherman have agreed", Play.Screen);
		Play.Click("farmerSqr");
		Assert.Contains("You have already convinced this group", Play.Screen);
		Play.Press("Space");
		Assert.Equal("enterRules", Application.loadedLevelName);
	}

	[Fact]
	public void SupportStopsAtScoreToWinAndALossIsExplainedOnce() {
		Market();
		Clear();
		Play.Press("Space");
		Bump(7);
		Bump(7);
		Bump(7);
		Play.Press("Space");
		Bump(7);
		// A fourth farmer meeting leaves farmerRep at 8; the fishers' refusal is shown the first
		// time only, and fisherRep is 3 after the two meetings.
		Assert.Equal(8, Campaigner.farmerRep);
		Bump(11);
		Assert.Contains("fishermen around here, we don't join many causes", Play.Screen);
		Play.Press("Space");
		Bump(11);
		Assert.Equal(3, Campaigner.fisherRep);
		Assert.DoesNotContain("fishermen around here", Play.Screen);
	}

	[Fact]
	public void SameSpritePairsEachCampaignerWithItsGroupsRange() {
		Market();
		// Checks single pairs: campaigner sprite 0 matches 4 but not 5, 9 matches 5 and 8 but not
		// 10, 13 matches 10 and 14 but not 15, 15 matches 18 but not 14, and sprite 4 does not
		// even match itself.
		Assert.True(Campaigner.sameSprite(0, 4) && !Campaigner.sameSprite(0, 5));
		Assert.True(Campaigner.sameSprite(9, 5) && Campaigner.sameSprite(9, 8) && !Campaigner.sameSprite(9, 10));
		Assert.True(Campaigner.sameSprite(13, 10) && Campaigner.sameSprite(13, 14) && !Campaigner.sameSprite(13, 15));
		Assert.True(Campaigner.sameSprite(15, 18) && !Campaigner.sameSprite(15, 14));
		Assert.False(Campaigner.sameSprite(4, 4));
	}

	[Fact]
	public void MarketGoersDriftAndBobButStandStillWhileAMessageShowsAndExpireAfterwards() {
		Market();
		GameObject goer = GameObject.Find("Market-goer 1");
		Vector3 start = goer.transform.position;
		// Goers stand still while the opening message is up; after Space they drift left about 3
		// units a second, bob between two heights 0.075 apart, and are gone 6 seconds later.
		Engine.Run(5);
		Assert.Equal(start.x, goer.transform.position.x);
		Play.Press("Space");
		Engine.Run(1);
		Assert.InRange(goer.transform.position.x, start.x - 3.1f, start.x - 2.9f);
		float[] heights = Enumerable.Range(0, 20).Select(i => { Engine.Step(); return goer.transform.position.y; }).Distinct().ToArray();
		Assert.Equal(new[] { start.y, start.y + 0.075f }.OrderBy(y => y), heights.OrderBy(y => y));
		Assert.True(GameObject.Find("Market-goer 1"));
		Engine.Run(6);
		Assert.False(GameObject.Find("Market-goer 1"));
	}
}
