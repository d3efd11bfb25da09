/*
 * Drives a fresh Game through scripted touch, key and wait steps, or direct messages, then checks
 * velocity, score text, PlayerPrefs values, spike state or logged output.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the game's play rests on.</summary>
public class RuleTests : Play
{
	[Fact]
	public void DragIsClassedBySlopeAlone()
	{
		var game = new Game();
		// Drag dx 60, dy 200 is steeper than it is wide, so all velocity goes to y (6) and x stays
		// 0.
		Run(game, "touch began 100 300", "touch moved 160 500");
		Assert.Equal(0, Velocity(game).x);
		Assert.Equal(6, Velocity(game).y);

		game = new Game();
		// Drag dx -200, dy -60 is wider than it is steep, so it gives x -6 and y 0.
		Run(game, "key D", "wait 55", "touch began 200 300", "touch moved 0 240");
		Assert.Equal(-6, Velocity(game).x);
		Assert.Equal(0, Velocity(game).y);
	}

	[Fact]
	public void WallTurnLetsTouchInOnlyAfterItsDelay()
	{
		var game = new Game();
		Run(game, "key D");
		// Steps one frame at a time, up to 100, until swipe.speed leaves 6.
		for (var i = 0; i < 100 && game.swipe.speed == 6; i++) Run(game, "wait 1");
		// The swipes here come 5 frames apart, and x is still expected to be -6.
		Run(game, "touch began 100 300", "touch moved 100 500", "wait 5", "touch began 100 300", "touch moved 100 500");
		Assert.Equal(-6, Velocity(game).x);
		// After 10 more frames a swipe does take, at the raised speed of 6.5.
		Run(game, "wait 10", "touch began 100 300", "touch moved 100 500");
		Assert.Equal(6.5f, Velocity(game).y);
	}

	[Fact]
	public void OnePointPerSwipeAndSpeedRisesUpToSixteen()
	{
		var game = new Game();
		game.player.SendMessage("IncreaseScore");
		// Sent without scoreAble set again, so the score stays at "1".
		game.player.SendMessage("IncreaseScore");
		Assert.Equal("1", game.spikes.scoreText.text);
		for (var i = 0; i < 20; i++)
		{
			game.swipe.scoreAble = true;
			game.player.SendMessage("IncreaseScore");
		}
		Assert.Equal("21", game.spikes.scoreText.text);
		// The score reaches 21, but the speed bonus stops after 16 steps of 0.5, giving 14.
		Assert.Equal(6 + 16 * 0.5f, game.swipe.speed);
	}

	[Fact]
	public void HighScoreIsKeptOnlyWhenBeaten()
	{
		PlayerPrefs.SetInt("HighScore", 5);
		var game = new Game();
		// Dying with a score of 0 must leave the stored 5 as it was.
		Die(game);
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("Best : 5", game.spikes.bestText.text);
	}

	[Fact]
	public void CascadeRunsOnce()
	{
		var game = new Game();
		Die(game);
		Run(game, "wait 50");
		// Clearing the flag after the first cascade; a second cascade would set it again.
		game.spikes.firstElement = false;
		Run(game, "wait 50");
		Assert.False(game.spikes.firstElement);
	}

	[Fact]
	public void ForcedEngageOverridesASingleOne()
	{
		var game = new Game();
		var spike = game.spikes.lspike1;
		spike.SendMessage("SingleEngage");
		game.camera.SendMessage("LRDisEngage");
		Run(game, "wait 30");
		Assert.False(Retracted(spike));
		game.camera.SendMessage("FullyEngageLR");
		game.camera.SendMessage("LRDisEngage");
		Run(game, "wait 30");
		Assert.True(Retracted(spike));
	}

	[Fact]
	public void SpikeFirstTouchedByAnotherBodyStillKills()
	{
		var game = new Game();
		var rock = new GameObject("rock");
		rock.transform.position = new Vector3(-5.8f, 0, 0);
		rock.AddComponent<Rigidbody>();
		// The rock's 1×3×1 box sits at x -5.8, in the player's path toward that wall.
		rock.AddComponent<Collider>().size = new Vector3(1, 3, 1);
		Run(game, "key D", "wait 150");
		Assert.True(game.swipe.dead);
		Assert.Equal("1", game.spikes.scoreBoardText.text);
	}

	[Fact]
	public void SoundReleasedOffTheButtonTogglesNothing()
	{
		var game = new Game();
		// The press ends 96 px left and 160 px below where it began.
		Run(game, "touch began 276 160", "touch ended 180 320", "key D");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
		Assert.Contains("sound: swipe", output.ToString());
		Assert.DoesNotContain("click", output.ToString());
	}
}
