/*
 * Checks single scene components at run time: the music object kept through scene loads, the title
 * music fade, a drifting river obstacle, the clock text driven by timerScript, and the OnLoad
 * component that moves the quest on. Every test begins with Play.Boot. Time is then advanced with
 * Engine.Run or Engine.Step where needed, and the tests assert on scene objects, screen text or
 * GLOBAL state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScenePartTests {
	[Fact]
	public void OneMusicPlayerServesTheWholeRun() {
		Play.Boot("Town1");
		MusicSingleton music = Play.Get<MusicSingleton>("MusicPlayer");
		Play.Load("capitol");
		Play.Load("levelSelect");
		// Single() throws if a second MusicSingleton exists after the two loads. The assertion
		// therefore checks both that only one is left and that it is the instance found in Town1.
		Assert.Same(music, UnityEngine.Object.FindObjectsOfType(typeof(MusicSingleton)).Single());
		music.ToggleInsideAudio(true);
		Assert.Equal("legislature", Play.Get<AudioSource>("MusicPlayer").clip.name);
	}

	[Fact]
	public void TheTitleMusicIsKeptAcrossLoadsAndFadesToSilenceOnceScene7Loads() {
		Play.Boot("levelSelect");
		AudioSource music = Play.Get<AudioSource>("Music");
		Play.Load("Town1");
		Engine.Run(1);
		// The volume is still 1 a second after Town1 loads, so the fade does not start there.
		Assert.Equal(1, music.volume);
		Play.Load("searchParty1");
		Engine.Run(1);
		// One second after searchParty1 loads, the volume lies between 0.35 and 0.45. One more
		// second brings it to 0, so the fade ends within two seconds of that load.
		Assert.InRange(music.volume, 0.35f, 0.45f);
		Engine.Run(1);
		Assert.Equal(0, music.volume);
	}

	[Fact]
	public void ARiverObstacleDriftsRightBobsAndIsRemovedAfterItsLifetime() {
		Play.Boot();
		GameObject log = new GameObject("Log");
		log.transform.position = new Vector3(0, 1, 0);
		RiverObstacle obstacle = log.AddComponent<RiverObstacle>();
		obstacle.speed = 2;
		obstacle.lifetime = 1;
		// Samples the y position after each of 25 single steps. Distinct keeps only the heights
		// seen, and they must be exactly 1 and 1.075, so the bob switches between two levels.
		float[] heights = Enumerable.Range(0, 25).Select(i => { Engine.Step(); return log.transform.position.y; }).Distinct().ToArray();
		Assert.Equal(new[] { 1f, 1.075f }, heights.OrderBy(y => y));
		Assert.Equal(1, log.transform.position.x, 2);
		// If the drift is speed times time, x reaching 1 at speed 2 means about half a second has
		// passed. The further 0.6 s then goes past the lifetime of 1, and the Log object must be
		// gone.
		Engine.Run(0.6f);
		Assert.False(GameObject.Find("Log"));
	}

	[Fact]
	public void TheTimerShowsItsClockRunsSkipsRollsBackFinishesAndHides() {
		Play.Boot("Town1");
		GameObject clock = new GameObject("Clock");
		GUIText text = clock.AddComponent<GUIText>();
		timerScript timer = clock.AddComponent<timerScript>();
		timer.player = GameObject.Find("player");
		Engine.Run(1);
		// The clock shows 02:00 PM and does not advance before runTimer is called.
		Assert.Equal("02:00 PM", text.text);
		timer.runTimer();
		Engine.Run(1.1f);
		Assert.Equal("02:01 PM", text.text);
		timer.stopTimer();
		timer.skip();
		Engine.Run(2);
		// stopTimer followed by skip leaves 02:11 PM after two more seconds, ten minutes past the
		// time it stopped at.
		Assert.Equal("02:11 PM", text.text);
		timer.houseRollback();
		Engine.Step();
		Assert.Equal("07:00 PM", text.text);
		timer.senateRollback();
		timer.toggleFinish();
		Engine.Step();
		// The first toggleFinish replaces the clock with Success!. The second brings the clock
		// back, and it reads the 02:00 PM that senateRollback set.
		Assert.Equal("Success!", text.text);
		timer.toggleFinish();
		Engine.Step();
		Assert.Equal("02:00 PM", text.text);
		timer.hideTimer();
		Engine.Step();
		Assert.False(text.enabled);
	}

	[Fact]
	public void OnLoadAdvancesTheQuestAndShowsIt() {
		Play.Boot("Town1");
		Play.Press("Space");
		new GameObject("OnLoad").AddComponent<OnLoad>();
		// Within 0.1 s of being added, OnLoad must raise questNum to 1 and show the biologist
		// quest.
		Engine.Run(0.1f);
		Assert.Equal(1, GLOBAL.questNum);
		Assert.Contains("Find the biologist", Play.Screen);
	}
}
