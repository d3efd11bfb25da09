using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, each through the example's scene.</summary>
public class GameTests : Play
{
	[Fact]
	public void StartScreenShowsTheMenuAndTheSavedBest()
	{
		var game = new Game();
		Assert.Equal("Best : 0", game.spikes.bestText.text);
		Assert.Equal(0, Game.Alpha(game.spikes.scoreText));
		foreach (var shown in new Component[] { game.spikes.bestText, game.spikes.guiTexts, game.swipe.guiTexts2, game.swipe.soundButton, game.swipe.noAds })
			Assert.Equal(1, Game.Alpha(shown));
		foreach (var hidden in new Component[] { game.spikes.ReplayButton, game.spikes.buttonText, game.spikes.scoreBoard, game.spikes.scoreBoardText })
			Assert.Equal(0, Game.Alpha(hidden));
		Assert.False(game.spikes.ReplayButton.collider.active);

		PlayerPrefs.SetInt("HighScore", 7);
		Assert.Equal("Best : 7", new Game().spikes.bestText.text);
	}

	[Theory]
	[InlineData("W", 0, 6)]
	[InlineData("A", -6, 0)]
	[InlineData("S", 0, -6)]
	[InlineData("D", 6, 0)]
	public void KeySteersAndRetractsThatAxisSpikes(string key, float x, float y)
	{
		var game = new Game();
		game.camera.SendMessage("FullyEngageLR");
		game.camera.SendMessage("FullyEngageTB");
		Run(game, "key " + key, "wait 30");
		Assert.Equal(x, Velocity(game).x);
		Assert.Equal(y, Velocity(game).y);
		Assert.Contains("sound: swipe", output.ToString());
		Assert.Equal(x != 0, Retracted(game.spikes.rspike1));
		Assert.Equal(y != 0, Retracted(game.spikes.bspike1));
	}

	[Fact]
	public void DragSteersAndLocksItsAxisUntilAWallTurn()
	{
		var game = new Game();
		Run(game, "touch began 100 300", "touch moved 140 300");
		Assert.Equal(0, Velocity(game).x);
		Run(game, "touch moved 200 330");
		Assert.Equal(6, Velocity(game).x);
		Run(game, "wait 20", "touch began 100 300", "touch moved 100 500");
		Assert.Equal(0, Velocity(game).y);
		Run(game, "wait 30", "touch began 100 300", "touch moved 100 500");
		Assert.Equal(6.5f, Velocity(game).y);
		Assert.Equal(0, Velocity(game).x);
	}

	[Fact]
	public void SharkFollowsAndEasesRoundToItsWay()
	{
		var game = new Game();
		var right = Quaternion.Euler(0, 270, 90);
		var before = Facing(game.shark.transform.rotation, right);
		Run(game, "key D", "wait 20");
		Assert.Equal(game.player.transform.position.x, game.shark.transform.position.x);
		var now = Facing(game.shark.transform.rotation, right);
		Assert.True(now > before && now < 0.999f, now.ToString());
	}

	[Fact]
	public void WallTurnsThePlayerBackScoresAndEngagesThatAxis()
	{
		var game = new Game();
		Run(game, "key D", "wait 45");
		Assert.Equal(-6, Velocity(game).x);
		Assert.Equal("1", game.spikes.scoreText.text);
		Assert.Contains("sound: ping", output.ToString());
		Assert.Equal(6.5f, game.swipe.speed);
		Assert.False(Retracted(game.spikes.lspike1));
		Assert.True(Retracted(game.spikes.tspike1));

		Run(game, "wait 5", "touch began 100 300", "touch moved 100 500", "wait 70");
		Assert.Equal(-6.5f, Velocity(game).y);
		Assert.Equal("2", game.spikes.scoreText.text);
		Assert.True(Retracted(game.spikes.lspike1));
		Assert.False(Retracted(game.spikes.tspike1));
		Assert.False(game.swipe.dead);
	}

	[Fact]
	public void SpikesSlideOutToNewXAndBackToStartX()
	{
		var game = new Game();
		var spike = game.spikes.tspike3;
		var slide = spike.gameObject.GetComponent<spikesNoCollsionLR>();
		game.camera.SendMessage("FullyEngageTB");
		Run(game, "wait 60");
		Assert.Equal(slide.newX, spike.position.x, 1);
		game.camera.SendMessage("TBDisEngage");
		Run(game, "wait 90");
		Assert.Equal(slide.startX, spike.position.x, 1);
	}

	[Fact]
	public void MenuFadesOnceStartedAndItsButtonsGo()
	{
		var game = new Game();
		Run(game, "key D", "wait 15");
		var best = Game.Alpha(game.spikes.bestText);
		Assert.True(best > 0 && best < 1);
		Assert.Equal(1 - best, Game.Alpha(game.spikes.scoreText), 3);
		Assert.NotNull(GameObject.Find("Sound"));
		Run(game, "wait 25");
		Assert.Null(GameObject.Find("Sound"));
		Assert.Null(GameObject.Find("noAds"));
		Assert.False(game.sound.GetComponent<Collider>().active);
	}

	[Fact]
	public void SpikeKillsThePlayerAndAsksForAnAdASecondLater()
	{
		var game = new Game();
		Die(game);
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("Best : 1", game.spikes.bestText.text);
		Assert.Null(GameObject.Find("Player"));
		Assert.Equal(game.player.transform.position.x, GameObject.Find("deadPlayer(Clone)").transform.position.x);
		Assert.Equal("1", game.spikes.scoreBoardText.text);
		Assert.True(game.spikes.reveal);
		Run(game, "wait 45");
		Assert.DoesNotContain("ad:", output.ToString());
		Run(game, "wait 10");
		Assert.Contains("ad: interstitial asked for", output.ToString());
	}

	[Fact]
	public void DeadSharkDriftsSpinsAndFades()
	{
		var game = new Game();
		Die(game);
		var dead = GameObject.Find("deadPlayer(Clone)").transform;
		var start = dead.position;
		Run(game, "wait 10");
		var middle = dead.position;
		var turned = dead.rotation;
		var alpha = Game.Alpha(dead);
		Run(game, "wait 10");
		Assert.True(middle.x > start.x && middle.y > start.y);
		Assert.Equal(middle.x - start.x, dead.position.x - middle.x, 3);
		Assert.True(Facing(turned, dead.rotation) < 0.99f);
		Assert.True(alpha < 1 && Game.Alpha(dead) < alpha);
		Assert.Contains("sound: gameover", output.ToString());
	}

	[Fact]
	public void GameOverScreenCascadesIn()
	{
		var game = new Game();
		Die(game);
		Run(game, "wait 10");
		Assert.True(Game.Alpha(game.spikes.scoreText) < 0.5f && Game.Alpha(game.spikes.guiTexts) > 0.5f);
		Assert.True(game.spikes.ReplayButton.collider.active);
		Assert.Equal(0, Game.Alpha(game.spikes.scoreBoard));
		Run(game, "wait 10");
		Assert.True(Game.Alpha(game.spikes.scoreBoard) > 0);
		Assert.Equal(0, Game.Alpha(game.spikes.ReplayButton));
		Run(game, "wait 15");
		Assert.True(Game.Alpha(game.spikes.ReplayButton) > 0);
		Assert.True(Game.Alpha(game.spikes.bestText) <= 0);
		Run(game, "wait 15");
		Assert.True(Game.Alpha(game.spikes.bestText) > 0);
	}

	[Fact]
	public void SoundButtonTogglesTheSettingAcrossRuns()
	{
		var game = new Game();
		Run(game, "touch began 276 160");
		Assert.Equal("soundDark", game.soundButton.soundBox.renderer.material.name);
		Run(game, "touch ended 276 160");
		Assert.Equal("soundOff", game.soundButton.soundBox.renderer.material.name);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.DoesNotContain("click", output.ToString());

		game = new Game();
		Assert.Equal("soundOff", game.soundButton.soundBox.renderer.material.name);
		Run(game, "key D");
		Assert.DoesNotContain("sound:", output.ToString());
		Run(game, "touch began 276 160", "touch ended 276 160", "key A");
		Assert.Equal("soundOn", game.soundButton.soundBox.renderer.material.name);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
		Assert.Contains("sound: click", output.ToString());
		Assert.Contains("sound: swipe", output.ToString());
	}
}
