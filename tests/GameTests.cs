/*
 * The tests share the static engine, Input, PlayerPrefs file and DrawLine.draw, so they run one at
 * a time. Start builds a fresh scene, which resets the engine, and then runs one frame. Output
 * captures standard output and error while an action runs, and restores both even if the action
 * throws. The assertions check state after a counted number of 0.02 s frames.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the scene with the start's own Scene and drives it by frames and input.
public class GameTests
{
	/// <summary>
	/// DrawLine.draw is static and Engine.Reset leaves it alone, so a button still held in an
	/// earlier test would otherwise carry over.
	/// </summary>
	static Scene Start(int level = 9, ModeGame mode = ModeGame.Rounded)
	{
		DrawLine.draw = false;
		var scene = new Scene(level, mode);
		Engine.Step();
		return scene;
	}

	static string Output(Action action)
	{
		var output = new StringWriter();
		var console = Console.Out;
		var error = Console.Error;
		Console.SetOut(output);
		// Errors go to the same writer, so an exception that Engine.Call prints from a script
		// shows up in the captured text.
		Console.SetError(output);
		try { action(); }
		finally { Console.SetOut(console); Console.SetError(error); }
		return output.ToString();
	}

	[Fact]
	public void AimingTurnsTheLauncherAboveThePivotAndReleaseSnapsItBack()
	{
		var scene = Start();
		// The bottom at (0, -4) maps to screen (540, 560), so the mouse at (640, 660) lies 45
		// degrees up and right of the pivot; with addAngle 90 the expected angle is 135.
		var pivot = Camera.main.WorldToScreenPoint(scene.launcher.bottom.position);
		Input.mousePosition = new Vector3(pivot.x + 100, pivot.y + 100, 0);
		Input.Press();
		Engine.Step();
		Assert.Equal(45 + scene.launcher.addAngle, scene.launcher.transform.localEulerAngles.z, 2);
		// A point below the pivot leaves the angle where it was.
		Input.mousePosition = new Vector3(pivot.x - 100, pivot.y - 100, 0);
		Engine.Step();
		Assert.Equal(45 + scene.launcher.addAngle, scene.launcher.transform.localEulerAngles.z, 2);
		Input.Release();
		Engine.Step();
		Assert.Equal(180, scene.launcher.transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void PlayerChickenAimsWhileTheButtonIsHeldAndJumpsOnAWin()
	{
		var scene = Start();
		Input.Press();
		Engine.Step();
		Assert.Equal("aimpos", scene.player.state);
		Input.Release();
		Engine.Step();
		Assert.Equal("New Animation", scene.player.state);
		// Four freed chickens make the player chicken jump within 0.1 s, five frames.
		scene.main.TargetCounter = 4;
		Engine.Run(0.1f);
		Assert.Equal("jump", scene.player.state);
	}

	[Fact]
	public void IndicatorLightsTheNextBallsLamp()
	{
		var scene = Start();
		scene.Ball("red");
		// After ten frames no lamp is lit yet; by 0.45 s the red ball lights lamp 0.
		Engine.Run(0.2f);
		Assert.Empty(scene.Lamps());
		Engine.Run(0.25f);
		Assert.Equal(new[] { 0 }, scene.Lamps());
		scene.main.boxCatapult.GetComponent<Grid>().Busy = null;
		Engine.Run(0.5f);
		Assert.Equal(new[] { 0 }, scene.Lamps());
		scene.Ball("fire_ball");
		Engine.Run(0.5f);
		Assert.Equal(new[] { 6 }, scene.Lamps());
	}

	[Fact]
	public void ChickenFliesOffOnceItsNeighboursArePopped()
	{
		var scene = Start();
		var chicken = scene.Chicken();
		scene.Pop();
		Engine.Run(2.5f);
		// The first chicken starts at x = -1.5, because the list was empty when it was placed.
		Assert.True(chicken.transform.position.x > -1.5f);
		Assert.Equal("UI layer", chicken.GetComponent<SpriteRenderer>().sortingLayerName);
		Engine.Run(1);
		Assert.True(chicken == null);
		Assert.Equal(GameState.WaitForChicken, scene.gamePlay.GameStatus);
		Assert.Equal(1, scene.main.TargetCounter);

		var stuck = scene.Chicken();
		// With only four of its six neighbours gone, the chicken stays trapped and the count stays
		// 1.
		foreach (var neighbour in scene.neighbours.Take(4)) UnityEngine.Object.Destroy(neighbour);
		Engine.Run(4);
		Assert.True(stuck != null);
		Assert.Equal(1, scene.main.TargetCounter);

		// At the edge a chicken touches fewer cells: the empty slots hold no ball.
		FreeChicken2 edge = null;
		Assert.DoesNotContain("Exception", Output(() => { edge = scene.Chicken(4); scene.Pop(); Engine.Run(3.5f); }));
		Assert.True(edge == null);
	}

	[Theory]
	[InlineData(ModeGame.Rounded, GameState.Win)]
	[InlineData(ModeGame.Vertical, GameState.WaitForChicken)]
	public void FourthFreedChickenWinsARoundedLevel(ModeGame mode, GameState status)
	{
		var scene = Start(9, mode);
		// All four chickens are freed together; Rounded reaches Win, while Vertical only waits for
		// the next chicken.
		for (int i = 0; i < 4; i++)
		{
			scene.Chicken();
			scene.Pop();
		}
		Engine.Run(3.5f);
		Assert.Equal(4, scene.main.TargetCounter);
		Assert.Equal(status, scene.gamePlay.GameStatus);
	}

	[Fact]
	public void LossWithTheTargetNotMetShowsThePanel()
	{
		var scene = Start();
		// With TargetCounter still 0, setting gameover shows the panel within ten frames.
		Engine.Run(0.2f);
		Assert.False(scene.pause.g.activeSelf);
		scene.gamePlay.gameover = true;
		Engine.Run(0.2f);
		Assert.True(scene.pause.g.activeSelf);
	}

	[Fact]
	public void TutorialShowsTheLevelsEntryOrLetsPlayBegin()
	{
		// Levels 3 and 11 show tutorial entries 2 and 8, stay Ready, and their chickens play
		// eggflying; level 9 hides the tutorial and starts Playing.
		foreach (var (level, entry) in new[] { (3, 2), (11, 8) })
		{
			var scene = Start(level);
			Assert.Equal(scene.tutorial.labels[entry], scene.tutorial.label.text);
			Assert.Same(scene.tutorial.pictures[entry], scene.tutorial.picture.sprite);
			Assert.Equal(GameState.Ready, scene.gamePlay.GameStatus);
			Assert.Equal("eggflying", scene.Chicken().anim1.state);
		}
		var playing = Start(9);
		Assert.False(playing.tutorial.gameObject.activeSelf);
		Assert.Equal(GameState.Playing, playing.gamePlay.GameStatus);
	}

	[Fact]
	public void ReturnTakesANumberedScreenshot()
	{
		Start();
		// The counter is read from the file first, because it persists between runs; the key press
		// lasts one frame only.
		int n = PlayerPrefs.GetInt("Screen");
		Input.PressKey(KeyCode.Return);
		Engine.Run(0.1f);
		Assert.True(File.Exists("Screen" + n + ".png"));
		Assert.Contains("Screen=" + (n + 1), File.ReadAllLines(PlayerPrefs.file));
	}

	[Fact]
	public void AnimationEventsPlayTheirSounds()
	{
		var scene = Start();
		// Trim drops the newline that WriteLine adds.
		Assert.Equal("sound: hit", Output(scene.soundParticle.Hit).Trim());
		Assert.Equal("sound: swish", Output(scene.soundParticle.Stop).Trim());
	}

	[Fact]
	public void AdsStartWithTheGamesIdAndTestModeOff()
	{
		Assert.Contains("ads: initialized with id " + AdsTest.gameId + ", test mode off", Output(() => Start()));
	}

	[Fact]
	public void MapHeaderReadsItsAttributes()
	{
		var xml = "<map version=\"1.0\" orientation=\"orthogonal\" width=\"11\" height=\"14\" tilewidth=\"32\" tileheight=\"30\"><layer/></map>";
		var header = (map)new XmlSerializer(typeof(map)).Deserialize(new StringReader(xml));
		Assert.Equal(new[] { "1.0", "orthogonal", "11", "14", "32", "30" },
			new[] { header.version, header.orientation, header.width, header.height, header.tilewidth, header.tileheight });
	}
}
