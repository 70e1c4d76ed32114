/*
 * xUnit tests that call the scene's scripts directly and check what they print, which labels and
 * buttons are shown, Time.timeScale, or how the train moves. Each test gets a fresh instance and
 * Scene, but Time and Advertisement keep static state, so the constructor resets them. It also
 * sends Console output into a StringWriter, which makes every Debug.Log, ad Show, metrics event
 * and LoadLevel line part of one text. Tests then assert that text exactly or by prefix.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static: one class's tests run one at a time, each setting it here.
public class GameTests
{
	/// <summary>
	/// Log text of one ad from the default zone, with the metrics event written before the Show
	/// line.
	/// </summary>
	const string Interstitial = "AppMetrica event: UnityAdsShow\nAdvertisement.Show: defaultZone\n";
	readonly StringWriter output = new();
	/// <summary>
	/// Field initializers run before the constructor body, so this scene is built before the
	/// statics are reset; only its Start, sent last, sees the reset values.
	/// </summary>
	readonly Scene scene = new();

	public GameTests()
	{
		Console.SetOut(output);
		Time.time = 0;
		Time.timeScale = 1;
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		// Awake and Start run here, after the reset and with output already captured.
		scene.Start();
	}

	[Fact]
	public void PlayLoadsTheGame()
	{
		scene.Menu.Game();
		Assert.Equal("LoadLevel: game\n", output.ToString());
	}

	[Fact]
	public void MoreGamesReportsThenOpensTheStorePage()
	{
		scene.Menu.MoreGames();
		Assert.Equal($"AppMetrica event: MoreGames clicked\nOpenURL: {MenuController.AccountURI}\n", output.ToString());
	}

	[Fact]
	public void TheThrottleDrivesThePartsAlongTheTrack()
	{
		var train = scene.Train;
		train.StartTrain();
		train.Thumbler.value = 1;
		scene.Run(1);
		Assert.False(train.GetComponent<AudioSource>().enabled);
		// 600 frames at 0.02 are 12 seconds of simulated time.
		scene.Run(600);
		Assert.Equal(new[] { 4, 3 }, train.currentWaypoints);
		// Each part must lie in the 4-unit stretch ending at its current waypoint; waypoint 4
		// means z from 12 to 16, and waypoint 3 means z from 8 to 12.
		Assert.All(train.trainparts, (part, i) => Assert.InRange(part.transform.position.Z, 4 * train.currentWaypoints[i] - 4, 4 * train.currentWaypoints[i]));
		Assert.True(train.currentSpeed > 1 && train.GetComponent<AudioSource>().enabled);
		scene.Run(1000);
		// Waypoint 11 is the last of the twelve.
		Assert.Equal(11, train.currentWaypoints[0]);
	}

	[Fact]
	public void PauseStopsTimeWithItsPanelAndAnAdThenResumes()
	{
		scene.Game.Pause();
		Assert.Equal((0, "PauseText ReplayButton MenuButton PausePanel BackButton"), (Time.timeScale, scene.Shown()));
		scene.Game.Pause();
		Assert.Equal((1, "PauseButton"), (Time.timeScale, scene.Shown()));
		// The exact match means two Pause calls show the ad only once.
		Assert.Equal(Interstitial, output.ToString());
	}

	[Fact]
	public void FinishShowsTheWinAndStopsTime()
	{
		scene.Game.Finish();
		Assert.Equal((0, "YouWinText ReplayButton MenuButton PauseButton"), (Time.timeScale, scene.Shown()));
	}

	[Fact]
	public void LoseShowsTheLossStopsTimeAndShowsAnAd()
	{
		scene.Game.Lose();
		Assert.Equal((0, "YouLoseText ReplayButton MenuButton PausePanel PauseButton"), (Time.timeScale, scene.Shown()));
		Assert.Equal(Interstitial, output.ToString());
	}

	[Fact]
	public void MenuLetsTimeRunLoadsTheMenuAndShowsAnAd()
	{
		Time.timeScale = 0;
		scene.Game.Menu();
		Assert.Equal((1, "LoadLevel: Menu\n" + Interstitial), (Time.timeScale, output.ToString()));
	}

	[Fact]
	public void ReplayLetsTimeRunAndLoadsTheGame()
	{
		Time.timeScale = 0;
		scene.Game.Replay();
		Assert.Equal((1, "LoadLevel: Game\n"), (Time.timeScale, output.ToString()));
	}

	[Fact]
	public void AWatchedVideoPausesTheGame()
	{
		scene.Game.ShowRVideo();
		// The result callback runs only on Close, so timeScale can only be checked after it.
		Advertisement.Close();
		Assert.StartsWith("Advertisement.Show: rewardedVideoZone\nRewardedVideo is show:True", output.ToString());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void StartTakesTheWaypointsInNameOrderEachMovedAlongItsOwnX()
	{
		// Waypoint00a sorts between Waypoint00 and Waypoint01 by name, although it sits at z 30.
		var point = new GameObject("Waypoint00a") { transform = { position = new(0, 0, 30), rotation = Quaternion.LookRotation(new(1, 0, 0)) } };
		// A new scene is needed because this point must join the track before Start reads the
		// waypoints; the field's scene has already started.
		var scene = new Scene();
		point.transform.SetParent(scene.Track.transform);
		var train = scene.Start().Train;
		train.StartTrain();
		scene.Run(1);
		Assert.Same(point.transform, train.curpoint);
		// 29.625 is 30 less 0.375, the parts' x offset, applied along this point's own x axis,
		// which points to -z when facing +x.
		Assert.Equal(0, System.Numerics.Vector3.Distance(new(0, 0, 29.625f), point.transform.position), 5);
	}

	[Fact]
	public void AThrottlePulledBackAtRestKeepsTheLeastSpeed()
	{
		var train = scene.Train;
		train.Thumbler.value = -1;
		scene.Run(200);
		// Speed stops at 0.001 instead of reaching zero or going negative.
		Assert.Equal(0.001f, train.currentSpeed);
	}

	[Fact]
	public void WithNoAdReadyOrAVideoSkippedTheGameRunsOn()
	{
		var game = scene.Game;
		Advertisement.ready = false;
		game.Menu();
		game.ShowRVideo();
		Assert.Equal(1, Time.timeScale);
		// With no ad ready, the menu still loads, the video reports False, and no Show line is
		// written.
		Assert.Equal("LoadLevel: Menu\nRewardedVideo is show:False\n", output.ToString());
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Skipped;
		game.ShowRVideo();
		Advertisement.Close();
		// A skipped video, unlike a finished one, leaves timeScale at 1.
		Assert.Equal(1, Time.timeScale);
	}
}
