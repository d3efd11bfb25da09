// The start plays Unity's part: it builds the game's scene from the real scripts of src/, wired as the scene
// file and the Inspector would, runs its frames on typed commands and shows the screen as a line of text.
using System;
using System.Globalization;
using UnityEngine;

public class Game
{
	public const float Frame = 0.02f;
	public GameObject camera, player, shark, sound;
	public swipe swipe;
	public setSpikes spikes;
	public soundButton soundButton;

	public Game()
	{
		Scene.Clear();
		camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		spikes = camera.AddComponent<setSpikes>();
		spikes.colorSpeed = 5;
		spikes.scoreText = Text("scoreText");
		spikes.bestText = Text("bestText");
		spikes.scoreBoardText = Text("scoreBoardText");
		spikes.guiTexts = Text("guiTexts").transform;
		spikes.buttonText = Text("buttonText").transform;
		spikes.scoreBoard = Shown("scoreBoard").transform;
		var replay = Shown("ReplayButton");
		replay.transform.position = new Vector3(0, -2, -2);
		replay.AddComponent<Collider>().size = new Vector3(3, 1, 1);
		spikes.ReplayButton = replay.transform;

		player = new GameObject("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		swipe = player.AddComponent<swipe>();
		swipe.player = player.transform;
		swipe.CameraMain = camera.transform;
		swipe.speed = 6;
		swipe.minDistance = 50;
		swipe.extraBit = 0.5f;
		swipe.colorSpeed = 2;
		swipe.swipeSound = new AudioClip { name = "swipe" };
		swipe.pingSound = new AudioClip { name = "ping" };
		swipe.newText = spikes.scoreText;
		swipe.scoreText = spikes.scoreText.transform;
		swipe.bestText = spikes.bestText;
		swipe.scoreBoardText = spikes.scoreBoardText;
		swipe.guiTexts = spikes.guiTexts;
		swipe.guiTexts2 = Text("guiTexts2").transform;
		swipe.noAds = Shown("noAds").transform;

		shark = new GameObject("testShark");
		shark.AddComponent<FollowTransform>().targetTransform = player.transform;
		swipe.testShark = shark.transform;

		var dead = new GameObject("deadPlayer");
		Scene.objects.Remove(dead); // a prefab is an asset, not in the scene, until it is instantiated
		dead.AddComponent<Renderer>();
		dead.AddComponent<Rigidbody>();
		dead.AddComponent<AudioSource>();
		var spin = dead.AddComponent<spinDead>();
		spin.spinSpeed = 180;
		spin.alphaSpeed = 1;
		spin.xForce = 50;
		spin.yForce = 100;
		spin.gameoverSound = new AudioClip { name = "gameover" };
		swipe.deadPlayer = dead.transform;

		sound = Shown("Sound");
		sound.transform.position = new Vector3(3, -5, -2);
		sound.AddComponent<Collider>().size = new Vector3(2, 1, 1);
		sound.AddComponent<AudioSource>();
		soundButton = sound.AddComponent<soundButton>();
		soundButton.soundBox = sound.transform;
		soundButton.clickSound = new AudioClip { name = "click" };
		soundButton.soundOnMat = new Material { name = "soundOn" };
		soundButton.soundOff = new Material { name = "soundOff" };
		soundButton.soundDark = new Material { name = "soundDark" };
		swipe.soundButton = sound.transform;

		// The box's inside runs from -5 to 5 across and -8 to 8 up. Engaged spikes stand 0.5 past a wall's face;
		// top and bottom ones lie 15 to the side when retracted, so they sweep in after the player has left.
		Wall("leftWall", -5.5f, 0, 1, 18, "Right");
		Wall("rightWall", 5.5f, 0, 1, 18, "Left");
		Wall("topWall", 0, 8.5f, 12, 1, "Down");
		Wall("bottomWall", 0, -8.5f, 12, 1, "Up");
		for (var i = 1; i <= 10; i++)
		{
			Spike("lspike" + i, -5.8f, -5, -7.2f + 1.6f * (i - 1), new Vector3(1, 0.8f, 1));
			Spike("rspike" + i, 5.8f, 5, -7.2f + 1.6f * (i - 1), new Vector3(1, 0.8f, 1));
		}
		for (var i = 1; i <= 7; i++)
		{
			var x = -4.2f + 1.4f * (i - 1);
			Spike("tspike" + i, x + 15, x, 8.2f, new Vector3(0.8f, 1, 1));
			Spike("bspike" + i, x + 15, x, -8.2f, new Vector3(0.8f, 1, 1));
		}

		new GameObject("AdManager").AddComponent<AdManager>();
		Scene.Step(Frame);
	}

	static GameObject Shown(string name)
	{
		var o = new GameObject(name);
		o.AddComponent<Renderer>();
		return o;
	}

	static TextMesh Text(string name) { return Shown(name).AddComponent<TextMesh>(); }

	static void Wall(string name, float x, float y, float width, float height, string turn)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Collider>().size = new Vector3(width, height, 1);
		o.AddComponent<wallBounce>().turn = turn;
	}

	void Spike(string name, float startX, float newX, float y, Vector3 size)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(startX, y, 0);
		o.AddComponent<Collider>().size = size;
		var slide = o.AddComponent<spikesNoCollsionLR>();
		slide.startX = startX;
		slide.newX = newX;
		o.AddComponent<spikeLR>().player = player.transform;
		typeof(setSpikes).GetField(name).SetValue(spikes, o.transform);
	}

	/// <summary>Runs one typed command: key W|A|S|D, touch began|moved|stationary|ended X Y, or wait N (frames).
	/// False when the line can't be read.</summary>
	public bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var frames = 1;
		KeyCode key;
		TouchPhase phase;
		float x = 0, y = 0;
		if (words.Length == 2 && words[0] == "key" && Parse(words[1], out key)) Input.keys.Add(key);
		else if (words.Length == 4 && words[0] == "touch" && Parse(words[1], out phase)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			Input.touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		else if (!(words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out frames) && frames >= 0)) return false;
		for (var i = 0; i < frames; i++) Scene.Step(Frame);
		return true;
	}

	static bool Parse<T>(string word, out T value) where T : struct, Enum
	{
		return Enum.TryParse(word, true, out value) && Enum.IsDefined(value) && !char.IsDigit(word[0]);
	}

	public static float Alpha(Component c) { return c.renderer.material.color.a; }

	public string Screen()
	{
		var dead = GameObject.Find("deadPlayer(Clone)");
		return string.Format(CultureInfo.InvariantCulture,
			"t={0:F2} player {1} v {2} | shark {3} rot {4} | score {5} | {6} | board {7} | spikes L {8:F2} R {9:F2} T {10:F2} B {11:F2}"
			+ " | alpha score {12:F2} best {13:F2} menu {14:F2} board {15:F2} replay {16:F2} | sound {17} | {18}",
			Time.time, player.transform.position, swipe.rigidbody.velocity, shark.transform.position, shark.transform.rotation,
			spikes.scoreText.text, spikes.bestText.text, spikes.scoreBoardText.text,
			spikes.lspike1.position.x, spikes.rspike1.position.x, spikes.tspike1.position.x, spikes.bspike1.position.x,
			Alpha(spikes.scoreText), Alpha(spikes.bestText), Alpha(spikes.guiTexts), Alpha(spikes.scoreBoard), Alpha(spikes.ReplayButton),
			GameObject.Find("Sound") == null ? "gone" : soundButton.soundBox.renderer.material.name,
			dead == null ? "alive" : string.Format(CultureInfo.InvariantCulture, "dead, shark at {0} alpha {1:F2}", dead.transform.position, Alpha(dead.transform)));
	}
}
