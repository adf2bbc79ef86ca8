// The host's part: builds the scene that the game's scripts expect, as the engine loads it,
// with blank placeholders for the art and audio.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	public GamePlay gamePlay;
	public mainscript main;
	public MyBall myBall;
	public pauseScript pause;
	public rotation launcher;
	public Animator player;
	public Tutorial tutorial;
	public SoundParticle soundParticle;
	public List<FreeChicken2> chickens = new List<FreeChicken2>();
	// The balls around the last trapped chicken.
	public GameObject[] neighbours = new GameObject[0];

	public Scene(int level, ModeGame mode)
	{
		Engine.Reset();
		LevelData.mode = mode;
		Resources.assets["9"] = new RuntimeAnimatorController { name = "9" };
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();

		var mainObject = new GameObject("mainscript");
		main = mainObject.AddComponent<mainscript>();
		main.currentLevel = level;
		main.boxCatapult = new GameObject("boxCatapult");
		main.boxCatapult.AddComponent<Grid>();
		myBall = mainObject.AddComponent<MyBall>();
		for (int i = 0; i < 7; i++)
		{
			myBall.my[i] = new GameObject("lamp " + i);
			myBall.my[i].SetActive(false);
		}
		pause = mainObject.AddComponent<pauseScript>();
		pause.g = new GameObject("game over panel");
		pause.g.SetActive(false);

		var sound = new GameObject("SoundBase");
		sound.AddComponent<AudioSource>();
		var soundBase = sound.AddComponent<SoundBase>();
		soundBase.swish = new[] { new AudioClip { name = "swish" } };
		soundBase.hit = new AudioClip { name = "hit" };
		soundParticle = new GameObject("SoundParticle").AddComponent<SoundParticle>();

		// The launcher rests pointing up, at 180 degrees, and turns about its bottom.
		var launcherObject = new GameObject("launcher");
		launcher = launcherObject.AddComponent<rotation>();
		launcher.addAngle = 90;
		launcher.transform.localEulerAngles = new Vector3(0, 0, 180);
		launcher.bottom = new GameObject("bottom").transform;
		launcher.bottom.position = new Vector3(0, -4, 0);
		launcherObject.AddComponent<DrawLine>();

		var playerChicken = new GameObject("player chicken");
		player = playerChicken.AddComponent<Animator>();
		playerChicken.AddComponent<freeChickenAnim>();

		var tutorialObject = new GameObject("Tutorial");
		tutorial = tutorialObject.AddComponent<Tutorial>();
		tutorial.label = tutorialObject.AddComponent<Text>();
		tutorial.picture = tutorialObject.AddComponent<Image>();
		tutorial.labels = new string[13];
		tutorial.pictures = new Sprite[13];
		for (int i = 0; i < 13; i++)
		{
			tutorial.labels[i] = "tutorial " + i;
			tutorial.pictures[i] = new Sprite { name = "tutorial " + i };
		}

		new GameObject("ScreenCap").AddComponent<ScreenCap>();
		new GameObject("Loadad").AddComponent<Loadad>();
	}

	// A new ball in the catapult: a BallColor name, or the sprite color_ball or fire_ball.
	public void Ball(string name)
	{
		if (!Enum.TryParse(name, out BallColor color) && name != "color_ball" && name != "fire_ball")
			throw new FormatException("no such ball: " + name);
		var ballObject = new GameObject(name);
		ballObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		ballObject.AddComponent<ColorBallScript>().mainColor = color;
		main.boxCatapult.GetComponent<Grid>().Busy = ballObject;
	}

	// A chicken trapped in its cell among six balls, or fewer at the edge; the next frame brings
	// the contacts with its cell and theirs.
	public FreeChicken2 Chicken(int cellCount = 7)
	{
		var chickenObject = new GameObject("chicken");
		chickenObject.transform.position = new Vector3(chickens.Count - 1.5f, 2, 0);
		chickenObject.AddComponent<Animator>();
		chickenObject.AddComponent<SpriteRenderer>();
		var chicken = chickenObject.AddComponent<FreeChicken2>();
		chickens.Add(chicken);
		neighbours = new GameObject[cellCount - 1];
		var cells = new Collider2D[cellCount];
		for (int i = 0; i < cellCount; i++)
		{
			var cell = new GameObject("cell") { tag = "Mesh" };
			cell.AddComponent<Grid>().Busy = i == 0 ? chickenObject : neighbours[i - 1] = new GameObject("red");
			cells[i] = cell.AddComponent<Collider2D>();
			cells[i].isTrigger = true;
		}
		Engine.Step();
		foreach (var cell in cells) chicken.OnTriggerEnter2D(cell);
		Engine.Step();
		return chicken;
	}

	// The next-ball indicator's lamps that are lit.
	public int[] Lamps() => Enumerable.Range(0, 7).Where(i => myBall.my[i].activeSelf).ToArray();

	// The balls around the last chicken go, as a match takes them.
	public void Pop()
	{
		foreach (var neighbour in neighbours) UnityEngine.Object.Destroy(neighbour);
	}
}
