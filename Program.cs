// Plays Unity's part: builds the scene and takes the player's actions from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

// The three scripts get Awake and Start before the first command is read.
var scene = new Scene().Start();
// Each line is one command, and a numeric argument is its last word; the loop ends when standard
// input does.
for (string line; (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// An empty line gives null before any when clause reads words[^1]. throttle and run match only
	// when the last word parses, so "run x" or a bare "throttle" counts as unknown, while "run 50"
	// calls scene.Run(50).
	Action action = words.FirstOrDefault() switch
	{
		"play" => scene.Menu.Game,
		"moregames" => scene.Menu.MoreGames,
		"start" => scene.Train.StartTrain,
		"throttle" when float.TryParse(words[^1], out var value) => () => scene.Train.Thumbler.value = value,
		"run" when int.TryParse(words[^1], out var frames) => () => scene.Run(frames),
		"pause" => scene.Game.Pause,
		"menu" => scene.Game.Menu,
		"replay" => scene.Game.Replay,
		"video" => scene.Game.ShowRVideo,
		"finish" => scene.Game.Finish,
		"lose" => scene.Game.Lose,
		_ => null
	};
	action?.Invoke();
	// Closes any ad the action opened, which runs its result callback before the state is printed.
	Advertisement.Close();
	Console.WriteLine(action == null ? "unknown action: " + line : scene.State());
}

// The scene, wired as in the Unity editor.
public class Scene
{
	/// <summary>
	/// Initializers run in order, each script on its own new GameObject, before the constructor
	/// wires them together.
	/// </summary>
	public readonly MenuController Menu = Add<MenuController>("Menu");
	public readonly GameController Game = Add<GameController>("GameController");
	public readonly GameObject Track = new("Track");
	public readonly TrackFollowerTrain Train = Add<TrackFollowerTrain>("Train");
	/// <summary>
	/// These arrays fix the order in which Shown lists names.
	/// </summary>
	readonly Text[] labels;
	readonly GameObject[] buttons;

	public Scene()
	{
		Game.gameObject.AddComponent<ShowAd>();
		labels = [Game.youWinText = Add<Text>("YouWinText"), Game.pauseText = Add<Text>("PauseText"), Game.youLoseText = Add<Text>("YouLoseText")];
		buttons = [Game.ReplayButton = new("ReplayButton"), Game.MenuButton = new("MenuButton"), Game.PausePanel = new("PausePanel"),
			Game.BackButton = new("BackButton"), Game.PauseButton = new("PauseButton")];
		foreach (var label in labels)
			label.enabled = false;
		// Only PauseButton starts active.
		foreach (var button in buttons)
			button.SetActive(button == Game.PauseButton);
		// Twelve points 4 units apart along z, from 0 to 44; the two-digit names keep name order
		// equal to track order.
		for (int i = 0; i < 12; i++)
			Place($"Waypoint{i:00}", 0, 4 * i).transform.SetParent(Track.transform);
		Train.gameObject.AddComponent<AudioSource>();
		Train.Thumbler = Add<Slider>("Thumbler");
		Train.wayPointContainer = Track;
		// The wagon starts 3 units behind the locomotive, both at x 0.375.
		Train.trainparts = [Place("Locomotive", 0.375f, 0), Place("Wagon", 0.375f, -3)];
		Train.startCurve = AnimationCurve.Linear(0, 0, 1, 1);
		// State reads one entry here for each train part.
		Train.currentWaypoints = [];
	}

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
	static GameObject Place(string name, float x, float z) => new(name) { transform = { position = new(x, 0, z) } };

	public Scene Start()
	{
		// Every object gets Awake before any object gets Start.
		foreach (var message in new[] { "Awake", "Start" })
			foreach (var gameObject in new[] { Menu.gameObject, Game.gameObject, Train.gameObject })
				gameObject.SendMessage(message);
		return this;
	}

	public void Run(int frames)
	{
		// Stops early once timeScale is 0, so a win, loss or pause partway through skips the rest
		// of the frames.
		for (int i = 0; i < frames && Time.timeScale != 0; i++)
		{
			// At the default 0.02 per frame, run 50 advances the clock one second.
			Time.time += Time.deltaTime;
			// Only the train gets a per-frame message; the menu and game scripts do not.
			Train.gameObject.SendMessage("FixedUpdate");
		}
	}

	/// <summary>
	/// Enabled labels come first, then active buttons, each in array order.
	/// </summary>
	public string Shown() => string.Join(" ", labels.Where(l => l.enabled).Select(l => l.name).Concat(buttons.Where(b => b.activeSelf).Select(b => b.name)));

	/// <summary>
	/// Speed is shown to three decimals, positions to two, and each part is paired with its
	/// waypoint index.
	/// </summary>
	public string State() =>
		$"timeScale {Time.timeScale} | shown: {Shown()} | speed {Train.currentSpeed:0.###}, sound {(Train.GetComponent<AudioSource>().enabled ? "on" : "off")} | " +
		string.Join(", ", Train.trainparts.Select((part, i) => $"{part.name} {part.transform.position:0.##} waypoint {Train.currentWaypoints[i]}"));
}
