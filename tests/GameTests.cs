/*
 * Drives the example scenes through the player loop with presses and releases, then checks what
 * Scenes.Texts reports, the saved PlayerPrefs and the live objects. Each test begins with
 * Player.Start, which empties the scene and PlayerPrefs. Player and several script fields such as
 * bodyInstanser.count and pauseMenu.pause are static, so the assembly attribute turns off parallel
 * runs. Load lets a test seed PlayerPrefs after the scene is built but before its first frame,
 * which is when the scripts first run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene of example/ and plays it with the mouse, as a person would.
public class GameTests {
	/// <summary>
	/// The new scene's scripts get Awake and Start only in this Frame, so they read whatever before
	/// has saved.
	/// </summary>
	static void Load(string scene, Action before = null) {
		Player.Start(Scenes.Build, scene);
		before?.Invoke();
		Player.Frame();
	}

	/// <summary>
	/// Press and Release each run one frame, so a click takes two frames.
	/// </summary>
	static void Click(float x, float y) {
		Player.Press(x, y);
		Player.Release(x, y);
	}

	/// <summary>
	/// hold is counted in 30 frames a second, so a hold of 1 is 30 frames. The closing 0.2 s is 6
	/// more frames, and a hold of 0 releases on the very next frame.
	/// </summary>
	static void Drop(float x, float y, float hold) {
		Player.Press(x, y);
		Player.Wait(hold);
		Player.Release(x, y);
		Player.Wait(0.2f);
	}

	// stage1 past its task panel.
	static bodyInstanser Play(Action before = null) {
		// 240,160 is the centre of the 100 x 30 continue label.
		Load("stage1", before);
		Click(240, 160);
		return GameObject.Find("gameStage").GetComponent<bodyInstanser>();
	}

	static int[] Stars() { return new[] { "stage1Per", "stage1Time", "stage1Count", "progress" }.Select(k => PlayerPrefs.GetInt(k)).ToArray(); }
	static bool Shows(string text) { return Scenes.Texts().Contains(text); }
	/// <summary>
	/// Takes the first active object with a Rigidbody in creation order, which is the first shape
	/// dropped.
	/// </summary>
	static GameObject Shape() { return Player.scene.Find(g => g.activeInHierarchy && g.rigidbody); }

	[Fact]
	public void DroppedShapeGrowsWhileHeldAndFillsThePercent() {
		var stage = Play();
		Assert.True(Shows("/ 50%") && Shows("/ 6") && Shows("/ 1:30") && Shows("0.0"));
		// 200,150 lies inside the field's 90..390 by 60..260. The shape starts at scale 20 and
		// must pass 60 within 30 held frames.
		Drop(200, 150, 1);
		Assert.True(Shape().transform.localScale.x > 60);
		Assert.True(float.Parse(Scenes.Texts()[0], System.Globalization.CultureInfo.InvariantCulture) > 5);
		Assert.True(Shows("1"));
		Assert.Equal("[circle]", stage.icons[0].gameObject.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void ClickOnShapeOrWallShowsCrestAndDropsNothing() {
		Play();
		Drop(200, 150, 0);
		Click(200, 150);
		// 240,55 lands on the bottom wall, which covers y 50..60.
		Click(240, 55);
		Player.Wait(0.2f);
		Assert.Equal(1, bodyInstanser.count);
		Assert.Equal(2, Scenes.Texts().Count(t => t == "X"));
	}

	[Fact]
	public void ZoneThatLandsOnShapeIsTakenBack() {
		Play();
		Drop(200, 150, 0);
		// The new 20-wide zone overlaps the shape because |215 - 200| x 2 = 30 is less than 20 +
		// 20.
		Click(215, 150);
		Assert.Equal(2, bodyInstanser.count);
		Player.Wait(0.2f);
		Assert.Equal(1, bodyInstanser.count);
		Assert.True(Shows("X"));
	}

	[Fact]
	public void FillingThePercentWinsAndSavesStars() {
		Play();
		Drop(200, 150, 3);
		Assert.True(Shows("stage complete"));
		Assert.False(bodyInstanser.input);
		// Order is per, time, count, progress. A 3 s hold reaches the 50% task.
		Assert.Equal(new[] { 1, 1, 1, 3 }, Stars());
		Click(240, 160);
		Assert.Equal("chapter1", Application.loadedLevelName);
	}

	[Fact]
	public void ReplayedStageKeepsItsBestAndAddsOnlyNewStars() {
		Play(() => {
			PlayerPrefs.SetInt("stage1Per", 1);
			PlayerPrefs.SetInt("stage1Count", 1);
			PlayerPrefs.SetInt("progress", 2);
		});
		Drop(200, 150, 3);
		// The seeded stars stay at 1, and progress 2 plus the one new time star gives 3.
		Assert.Equal(new[] { 1, 1, 1, 3 }, Stars());
	}

	[Fact]
	public void RunningOutOfShapesFailsAndTheStageLabelLeadsToMenu() {
		Play();
		// x from 120 to 330 in steps of 30 gives eight drops, one for each shape in the drop
		// order.
		for (var x = 120; x <= 330; x += 30) Drop(x, 200, 0);
		Assert.True(Shows("stage failed"));
		Assert.Equal(0, PlayerPrefs.GetInt("progress"));
		// A press alone, without a release, is enough for the stage label to load the menu.
		Player.Press(290, 160);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void WinWithTheLastShapeNeverShowsTheFailMenu() {
		Play();
		// Seven quick drops, then the eighth shape is held for 3 s. The extra Frame lets the win
		// show.
		for (var x = 120; x <= 300; x += 30) Drop(x, 220, 0);
		Player.Press(240, 150);
		Player.Wait(3);
		Player.Release(240, 150);
		Assert.False(Shows("stage failed"));
		Player.Frame();
		Assert.True(Shows("stage complete") && !stageBraker.failedMenu);
	}

	[Fact]
	public void PauseStopsInputUntilContinue() {
		var stage = Play();
		// 450,300 is the pause button, which is shown once continue has been clicked.
		Click(450, 300);
		Assert.True(pauseMenu.pause && Shows("continue") && !Shows("||"));
		Drop(150, 100, 0);
		Assert.Equal(0, bodyInstanser.count);
		Click(240, 160);
		Assert.True(!pauseMenu.pause && Shows("||") && !Shows("continue"));
		Drop(200, 150, 0);
		Assert.Equal(1, bodyInstanser.count);
	}

	[Fact]
	public void SceneButtonShrinksAndLoadsOnlyWhenReleasedOverIt() {
		Load("menu");
		var play = GameObject.Find("play").transform;
		Player.Press(240, 220);
		Assert.True(play.localScale.x < 80);
		Player.Release(10, 10);
		// Releasing away from the button puts its scale back to 80 without loading.
		Assert.Equal(80, play.localScale.x);
		Assert.Equal("menu", Application.loadedLevelName);
		Click(240, 220);
		Assert.Equal("chapter1", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonFlipsTheFlagIconAndMusicThatLivesAcrossScenes() {
		Load("menu");
		var music = GameObject.Find("musicBox(Clone)").audio;
		Assert.True(music.enabled && music.isPlaying);
		Click(40, 30);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0.5f, GameObject.Find("sound").renderer.material.mainTextureOffset.x);
		Assert.False(music.enabled);
		Click(240, 220);
		// The play button leads to chapter1, and its menu button at 240,40 leads back. The extra
		// Frame lets the new menu's scripts start.
		Click(240, 40);
		Player.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Single(Player.scene, g => g.name == "musicBox(Clone)");
		Click(40, 30);
		Assert.True(PlayerPrefs.GetInt("sound") == 0 && music.enabled);
	}

	[Fact]
	public void CreditsShowAndHideWithThePlayButton() {
		Load("menu");
		Click(240, 120);
		Assert.True(Shows("back") && Scenes.Texts().Any(t => t.StartsWith("art")) && !GameObject.Find("play"));
		Click(240, 120);
		Assert.True(Shows("credits") && Shows("play"));
	}

	[Fact]
	public void WebLinkOpensWhenReleasedOverIt() {
		Load("menu");
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		Click(400, 30);
		Console.SetOut(console);
		// Console output is captured only around the click and then restored.
		Assert.Contains("OpenURL http://studio.example", output.ToString());
	}

	[Fact]
	public void ChapterShowsTheSumOfItsStagesStars() {
		Load("chapter1", () => {
			PlayerPrefs.SetInt("stage1Per", 1);
			PlayerPrefs.SetInt("stage2Time", 1);
			PlayerPrefs.SetInt("stage10Count", 1);
			PlayerPrefs.SetInt("stage11Per", 1);
		});
		Assert.True(Shows("3/30"));
	}

	[Fact]
	public void GoalsFollowTheSavedProgress() {
		// Each Load calls Player.Start again, so the preferences from the previous Load are
		// cleared.
		Load("chapter1", () => PlayerPrefs.SetInt("progress", 2));
		Assert.True(Shows("Collect 2 to open next stage"));
		Load("chapter1", () => PlayerPrefs.SetInt("progress", 5));
		Assert.True(Shows("Collect 1 to open next stage"));
		Load("chapter1", () => PlayerPrefs.SetInt("progress", 121));
		Assert.True(Shows("More stages coming soon! studio.example") && !GameObject.Find("selectMenuStar"));
		Load("menu", () => PlayerPrefs.SetInt("progress", 40));
		Assert.True(Shows("Collect 20 to open next chapter"));
	}

	[Fact]
	public void TutorialRunsFromItsFirstShapeToTheChapterAndHidesTheArrow() {
		Load("menu");
		Assert.True(Shows("->"));
		Load("tutorial");
		Player.Frame();
		Drop(200, 150, 0.5f);
		Assert.Contains(Scenes.Texts(), t => t.StartsWith("Hold your finger"));
		// 33 s is 990 frames.
		Player.Wait(33);
		Assert.Equal("chapter1", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialComplite"));
		Load("menu", () => PlayerPrefs.SetInt("tutorialComplite", 1));
		Assert.False(Shows("->"));
	}

	[Fact]
	public void BorderKeepsItsSizeAgainstTheScaledField() {
		Load("stage1");
		// Compared to 4 decimal places.
		Assert.Equal(310f / 300, GameObject.Find("border").transform.localScale.x, 4);
	}

	[Fact]
	public void DroppedShapeSpinsUpButNotWhileTouchingOrPaused() {
		Play();
		Drop(200, 150, 0);
		Player.Wait(2);
		Assert.True(Shape().rigidbody.angularVelocity.z > 2.9f);
		Play();
		// At x 110 the shape, after growing for 1 s, reaches the left wall at 80..90.
		Drop(110, 150, 1);
		Player.Wait(2);
		Assert.Equal(0, Shape().rigidbody.angularVelocity.z);
		Play();
		Drop(200, 150, 0);
		Click(450, 300);
		Player.Wait(2);
		Assert.Equal(0, Shape().rigidbody.angularVelocity.z);
	}

	[Fact]
	public void IconIsRemovedOnlyOnceItsDestroyerIsEnabled() {
		var stage = Play();
		var icon = stage.icons[0];
		Player.Wait(2);
		Assert.True(icon);
		Drop(200, 150, 0);
		Player.Wait(1);
		Assert.False(icon);
	}

	[Fact]
	public void StageRemovesTheAdBanner() {
		// Player.Start does not reset Ads.Instance, so setting it before Load carries into the
		// stage.
		Ads.Instance = new Ads();
		Load("stage1");
		Assert.False(Ads.Instance.banner);
	}
}
