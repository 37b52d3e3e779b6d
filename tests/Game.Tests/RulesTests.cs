/*
 * Plays the rules meeting by clicking its two sliders and the submit button. Right holds the
 * correct pair of options for each of the five questions, and Counts holds how many options each
 * slider offers, so question 1 has 5 options on the first slider and 7 on the second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests {
	static readonly int[][] Right = { new[] { 3, 3 }, new[] { 2, 3 }, new[] { 1, 5 }, new[] { 1, 2 }, new[] { 0, 1 } };
	static readonly int[][] Counts = { new[] { 5, 5 }, new[] { 5, 7 }, new[] { 6, 6 }, new[] { 3, 3 }, new[] { 3, 3 } };

	static void Rules(int quest) {
		Play.Boot();
		GLOBAL.questNum = quest;
		Play.Load("rules");
	}

	/// <summary>Clicks a slider where its label index becomes the given option of count options.</summary>
	static void Choose(int slider, int option, int count) {
		// Aims at the middle of the option's band on a 0 to 100 scale: option 2 of 5 gives 100 ×
		// 2.5 / 5 = 50.
		float value = 100f * (option + 0.5f) / count;
		// Turns that value into a screen x, 135 pixels per 98 units from 460, so 50 clicks near x
		// 528.9; the first slider is at y 185, the second at 370.
		Engine.Click(460 + value / 98 * 135, slider == 0 ? 185 : 370);
		Engine.Run(0.1f);
	}

	static void Propose(int question, int answer1, int answer2) {
		Choose(0, answer1, Counts[question][0]);
		Choose(1, answer2, Counts[question][1]);
		Play.Click("submitImg");
	}

	[Fact]
	public void FiveRightProposalsEndTheMeetingAndAdvanceTheQuest() {
		Rules(7);
		Assert.Contains("First order of business", Play.Screen);
		Assert.Contains("To what extent should the forest be owned by the community", Play.Screen);
		Choose(1, 2, 5);
		Assert.Contains("50% commonly owned, 50% privately owned", Play.Screen);
		for (int q = 0; q < 5; q++) {
			Engine.sounds.Clear();
			Propose(q, Right[q][0], Right[q][1]);
			Assert.Equal(new[] { "applause" }, Engine.sounds);
			Choose(0, 0, Counts[q][0]);
			// Clicking option 0 after an accepted proposal still leaves the first drawn slider at
			// the centre of the right option, for example 3 of 5 at 60 + 10 = 70, to two decimal
			// places.
			Assert.Equal(Right[q][0] * 100f / Counts[q][0] + 50f / Counts[q][0], Engine.drawn.First(d => d.kind == "slider").value, 2);
			if (q < 4) {
				Assert.Contains("Your proposed rule has been accepted!", Play.Screen);
				Play.Press("Space");
			}
		}
		Assert.Contains("Congratulations, everybody.", Play.Screen);
		Assert.Equal("rules", Application.loadedLevelName);
		Play.Press("Space");
		Assert.Equal(8, GLOBAL.questNum);
		Assert.Equal("rulesExit", Application.loadedLevelName);
	}

	[Fact]
	public void AWrongProposalGetsOneComplaintTheScoresAndABoo() {
		Rules(7);
		Engine.sounds.Clear();
		Propose(0, 0, 0);
		Assert.Contains("Too centralized.", Play.Screen);
		Assert.DoesNotContain("Too privatized.", Play.Screen);
		// The four percentages drawn for this wrong proposal, in this order.
		Assert.Equal(new[] { "0%", "45%", "30%", "25%" }, Engine.drawn.Where(d => d.text.EndsWith("%")).Select(d => d.text));
		Assert.Equal(new[] { "boo" }, Engine.sounds);
		Propose(0, 3, 0);
		Assert.Contains("Too privatized.", Play.Screen);
		Play.Press("Space");
		Assert.Contains("To what extent should the forest be owned by the community", Play.Screen);
	}

	[Fact]
	public void LeavingFromQuest6AdvancesItTwice() {
		// Starting from quest 6 still ends at quest 8.
		Rules(6);
		for (int q = 0; q < 5; q++) {
			Propose(q, Right[q][0], Right[q][1]);
			Play.Press("Space");
		}
		Assert.Equal(8, GLOBAL.questNum);
		Assert.Equal("rulesExit", Application.loadedLevelName);
	}
}
