/*
 * Drives the example's scenes through Program.Run and checks the objects, labels and scales Host
 * holds afterwards. Each command other than a wait runs 10 frames of 0.02 s, so expected
 * positions, bar levels and timings follow from frame counts. The best score lives in
 * PlayerPrefs.txt in the working directory.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, each driven through the example's scenes and commands. The engine
// stand-in is static, and all tests sit in this one class, so they run one after another.
public class GameTests
{
	static string Run(string command)
	{
		return Program.Run(command);
	}

	static void Load(string scene)
	{
		// Clears a quit left by an earlier test; the one frame of wait 0.02 builds and starts the
		// scene.
		Host.Quit = false;
		Application.LoadLevel(scene);
		Run("wait 0.02");
	}

	static GameObject Find(string name)
	{
		// First match in creation order, active or not; a missing object throws and fails the
		// test.
		return Host.Objects.First(o => o.name == name);
	}

	static string Label(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	static float Bar()
	{
		return Find("blood").transform.localScale.x;
	}

	[Fact]
	public void TapOnStartShakesVibratesAndLoadsGamePlayHalfASecondLaterWhileTheStarTurns()
	{
		Load("Menu");
		int vibrations = Handheld.vibrations;
		float star = Find("star").transform.eulerAngles.z;
		Run("tap");
		Vector3 camera = Find("Main Camera").transform.position;
		Assert.True(camera.x != 0f || camera.y != 0f);
		// Expects a shake of at most 0.1 on each axis, so the summed offset stays within 0.2.
		Assert.InRange(Math.Abs(camera.x) + Math.Abs(camera.y), 0f, 0.2f);
		Assert.Equal(vibrations + 1, Handheld.vibrations);
		Assert.Equal(star - 10f, Find("star").transform.eulerAngles.z);
		// After the tap's 0.2 s the menu remains; the extra 0.4 s passes the half-second mark.
		Assert.Equal("Menu", Host.Scene);
		Run("wait 0.4");
		Assert.Equal("GamePlay", Host.Scene);
	}

	[Fact]
	public void MusicOffPausesSwapsTheButtonsAndMutesThePlaySceneAndMusicOnUndoesIt()
	{
		Load("Menu");
		Run("music off");
		Assert.True(AudioListener.pause);
		Assert.True(Find("volum").activeSelf);
		Assert.False(Find("disvolum").activeSelf);
		Run("music on");
		Assert.False(AudioListener.pause);
		Assert.False(Find("volum").activeSelf);
		Assert.True(Find("disvolum").activeSelf);
		// The setting carries into the play scene: not muted after music on, muted after music
		// off.
		Run("tap");
		Run("wait 0.4");
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().mute);
		Load("Menu");
		Run("music off");
		Run("tap");
		Run("wait 0.4");
		Assert.True(Find("Main Camera").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void BackQuitsFromTheMenuAndDemoAndLeavesThePlaySceneForTheMenu()
	{
		Load("Menu");
		Run("back");
		Assert.True(Host.Quit);
		Load("demo");
		Run("back");
		Assert.True(Host.Quit);
		Load("GamePlay");
		Run("back");
		Assert.False(Host.Quit);
		Assert.Equal("Menu", Host.Scene);
	}

	[Fact]
	public void ChopsLeftAndRightCountMoveThePlayerSlideTheTreeThrowWoodAndRefillTheBar()
	{
		Load("GamePlay");
		Run("left");
		Transform player = Find("player").transform;
		Assert.Equal("1", Label("lb_score"));
		// One left chop moves the player from 1 to -1 and flips its x scale to 0.56; the tree
		// drops 1.16 per chop.
		Assert.Equal(-1f, player.position.x);
		Assert.Equal(0.56f, player.localScale.x);
		Assert.Equal(-1.16f, Find("tree").transform.position.y, 3);
		Assert.Equal(new Vector2(6f, 5f), Find("wood(Clone)").GetComponent<Rigidbody2D>().velocity);
		Assert.DoesNotContain(Host.Objects, o => o.name == "dash(Clone)");
		Assert.Empty(GameObject.FindGameObjectsWithTag("tap"));
		Run("right");
		Assert.Equal("2", Label("lb_score"));
		Assert.Equal(1f, player.position.x);
		Assert.Equal(-0.56f, player.localScale.x);
		Assert.Equal(-2.32f, Find("tree").transform.position.y, 3);
		Assert.Equal(new Vector2(-6f, 5f), Host.Objects.Last(o => o.name == "wood(Clone)").GetComponent<Rigidbody2D>().velocity);
		Run("wait 2");
		Assert.DoesNotContain(Host.Objects, o => o.name == "wood(Clone)");
		float bar = Bar();
		Assert.True(bar < 0.95f);
		Run("left");
		// The chop adds 0.05 and its 10 frames drain 0.004 each, a net gain of 0.01.
		Assert.Equal(bar + 0.05f - 10 * 0.004f, Bar(), 4);
	}

	[Fact]
	public void ABranchAtTheChopPointThrowsTheBranchPieceOnce()
	{
		Load("GamePlay");
		Run("branch");
		Run("left");
		Run("left");
		Assert.Single(Host.Objects, o => o.name == "wood1(Clone)");
		Assert.Single(Host.Objects, o => o.name == "wood(Clone)");
	}

	[Fact]
	public void FiftyChopsShowTheNextLevelForOneAndAHalfSecondsAndDrainFaster()
	{
		Load("GamePlay");
		for (int i = 0; i < 49; i++)
		{
			Run("left");
		}
		// 49 chops leave the level label empty; the 50th shows Lv 1.
		Assert.Equal("", Label("lb_level"));
		Run("left");
		Assert.Equal("Lv 1", Label("lb_level"));
		// 0.2 s of chop plus 1.2 s is 1.4 s, still shown; 0.2 s more passes 1.5 s and the label
		// clears.
		Run("wait 1.2");
		Assert.Equal("Lv 1", Label("lb_level"));
		Run("wait 0.2");
		Assert.Equal("", Label("lb_level"));
		float bar = Bar();
		Run("wait 0.02");
		// At level 1 one frame drains 0.0045, up from 0.004.
		Assert.Equal(0.0045f, bar - Bar(), 5);
	}

	[Fact]
	public void DeathByABranchOrAnEmptyBarEndsTheGameAndKeepsTheBestScore()
	{
		// Deletes the saved best, so it reads as 0 and the score of 2 is a new best.
		File.Delete("PlayerPrefs.txt");
		Load("GamePlay");
		Run("left");
		Run("left");
		Run("hit");
		// The game is over after the hit, so this chop leaves the score at 2.
		Run("left");
		Assert.Equal("2", Label("lb_score"));
		Assert.Equal("2", Label("nguiscore"));
		Assert.Equal("2", Label("nguibest"));
		Assert.Equal(2, PlayerPrefs.GetInt("high"));
		Assert.True(Find("gameover").activeInHierarchy);
		Assert.True(Find("newscore").activeInHierarchy);
		Assert.False(Find("player").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Find("Main Camera").GetComponent<AudioSource>().mute);
		Run("wait 1");
		GameObject[] tombstones = Host.Objects.Where(o => o.name.StartsWith("rip")  && o.name.EndsWith("(Clone)")).ToArray();
		// One clone each of rip and rip1, grown from 0.1 to about 0.45.
		Assert.Equal(2, tombstones.Length);
		Assert.All(tombstones, o => Assert.InRange(o.transform.localScale.x, 0.45f, 0.46f));

		// A tie with the best, this time by an empty bar, shows no new-best badge.
		Load("GamePlay");
		Run("left");
		Run("left");
		Run("wait 6");
		Assert.True(Find("gameover").activeInHierarchy);
		Assert.Equal("2", Label("nguibest"));
		Assert.False(Find("newscore").activeInHierarchy);
	}

	[Fact]
	public void ReplayShrinksThePanelAndLoadsThePlaySceneAnew()
	{
		Load("GamePlay");
		Run("left");
		Run("hit");
		Run("replay");
		// Ten frames into the replay the panel is mid-shrink.
		Assert.InRange(Find("gameover").transform.localScale.x, 0.4f, 0.6f);
		Run("wait 0.4");
		// Replay loads "Gameplay"; the scene table ignores case, but Host.Scene keeps the name as
		// given.
		Assert.Equal("Gameplay", Host.Scene);
		Assert.Equal("0", Label("lb_score"));
		Assert.False(Find("gameover").activeInHierarchy);
		Assert.True(Find("player").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void ATreeSegmentBelowMinusSevenMovesUpAndDrawsItsSideAndBranchAgain()
	{
		Load("GamePlay");
		Transform map1 = Find("map1").transform;
		Transform tree2 = map1.Find("tree").Find("tree2");
		for (int i = 0; i < 6; i++)
		{
			Run("left");
		}
		// Spoils the side scale and hides both branches so the redraw shows.
		map1.localScale = new Vector3(0f, 1f, 1f);
		tree2.Find("canh").active = false;
		tree2.Find("canh1").active = false;
		Run("left");
		// The seventh chop puts it at -7 × 1.16 = -8.12, below -7, so it moves up 13.92 to 5.8.
		Assert.Equal(-7 * 1.16f + 13.92f, map1.position.y, 3);
		Assert.Equal(1f, Math.Abs(map1.localScale.x));
		// Exactly one of the two branches is shown again.
		Assert.NotEqual(tree2.Find("canh").active, tree2.Find("canh1").active);
	}

	[Fact]
	public void TheAdDemoPlaysEndsAndGoesBackThroughItsAds()
	{
		Load("demo");
		Run("click Play Game");
		Assert.Equal("game", Host.Scene);
		Run("click Game Over");
		Assert.Equal("game_over", Host.Scene);
		Load("game");
		Run("back");
		Assert.Equal("demo", Host.Scene);
	}

	[Fact]
	public void TheProgressionIndexFollowsTheOverrideAndUniqueRandomNeedsBothSettings()
	{
		AnimationProgressionVariables values = new AnimationProgressionVariables { m_letter = 1, m_word = 2, m_line = 3 };
		ActionVariableProgression progression = new ActionVariableProgression { m_animate_per = AnimatePerOptions.Word };
		// Without the override the given Line picks m_line = 3; with it the progression's own Word
		// picks 2.
		Assert.Equal(3, progression.GetProgressionIndex(values, AnimatePerOptions.Line));
		progression.m_override_animate_per_option = true;
		Assert.Equal(2, progression.GetProgressionIndex(values, AnimatePerOptions.Line));

		progression.m_unique_randoms = true;
		// Unique randoms alone are not enough; the progression must also be Random.
		Assert.False(progression.UniqueRandom);
		progression.m_progression = ValueProgression.Random;
		Assert.True(progression.UniqueRandom);
		progression.m_unique_randoms = false;
		Assert.False(progression.UniqueRandom);
	}
}
