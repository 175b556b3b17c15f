// The start: does Unity's part for one level. It builds the level as the editor's scene would hold it,
// from the game's scripts and the engine stand-in, then runs frames until the round ends or the level
// changes. `dotnet run --project example agr` plays a level with aggressive animals.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds one level's objects and keeps the ones Main reads each frame; none of their scripts run
/// until Scene.Frame is called, which sends Awake and Start on the first frame.
/// </summary>
public class Level
{
	public GameObject player;
	public NGameMenu menu;
	public RoundController round;
	public OneTupGUI scores;
	public SpawnControl spawner;

	public Level(bool agr)
	{
		// Removes objects left from an earlier level, so tag lookups such as Camera.main find only
		// this level's objects.
		Scene.Clear();
		player = new GameObject("Player") { tag = "Player" };
		// Camera.main finds the camera by this tag. The camera is parented to a player at the
		// origin, and setting the parent keeps its world position, so it stays at the origin.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.parent = player.transform;
		camera.AddComponent<Camera>();
		camera.AddComponent<AIMscript>().aim = Blank();
		camera.AddComponent<CameraRotator>();
		menu = Add<NGameMenu>("Menu");
		// SoundPlayer requires an AudioSource, which AddComponent adds to the object before the
		// script.
		var sounds = Add<SoundPlayer>("Sounds");
		// SoundPlayer.Play picks a clip by its name, and the indexes used below depend on this
		// order: 0 is popal, 1 is crash and 2 is hit.
		sounds.clips = new[] { Clip<AudioClip>("popal"), Clip<AudioClip>("crash"), Clip<AudioClip>("hit") };

		round = Add<RoundController>("Round");
		round.levelWitgAgrMobs = agr;
		round.timer = Add<UILabel>("Timer");
		round.hp_bar = Add<UISlider>("HP bar");
		round.audioHitable = sounds.clips[2];
		round.muHit = Blank();

		scores = Add<OneTupGUI>("Scores");
		scores.labScores = Add<UILabel>("Scores label");
		scores.labBestScores = Add<UILabel>("Best scores label");
		scores.uiPB = Add<UIProgressBar>("Scores bar");

		spawner = Add<SpawnControl>("Spawner");
		spawner.RC = round;
		// The chained assignment gives each of the four kinds a count of 2.
		spawner.sum_Deer = spawner.sum_Wolf = spawner.sum_Rabbit = spawner.sum_Dragon = 2;
		spawner.time_Generate = 4;
		spawner.lab_Deer = Add<UILabel>("Deer label");
		spawner.lab_Wolf = Add<UILabel>("Wolf label");
		spawner.lab_Rabbit = Add<UILabel>("Rabbit label");
		spawner.lab_Dragon = Add<UILabel>("Dragon label");
		// Four ground points, each 6 units from the origin. The walking spawns are on the ground,
		// while the flying spawn and the circuit are 20 units up.
		spawner.Navs = new[] { Point(6, 0, 0), Point(0, 0, 6), Point(-6, 0, 0), Point(0, 0, -6) };
		spawner.spawns = new[] { Point(30, 0, 0).transform, Point(-30, 0, 30).transform };
		spawner.spawnFly = new[] { Point(0, 20, 40).transform };
		var circuit = Add<WaypointCircuit>("Circuit");
		circuit.waypoints = new[] { Point(20, 20, 0).transform, Point(0, 20, 20).transform, Point(-20, 20, 0).transform };
		spawner.Ways = new[] { circuit };
		// Each prefab is made inactive, so the frame loop never sends its scripts any message;
		// Instantiate makes each spawned copy active.
		spawner.prefabDeer = Animal("deer", agr, sounds.clips[0]);
		spawner.prefabWolf = Animal("wolf", agr, sounds.clips[0]);
		spawner.prefabRabbit = Animal("rabbit", agr, sounds.clips[0]);
		spawner.prefabDragon1 = Dragon(sounds.clips[1]);
		spawner.prefabDragon2 = Dragon(sounds.clips[1]);
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Only the name is set, which is what SoundPlayer.Play matches on.
	/// </summary>
	static T Clip<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}

	static Texture2D Blank()
	{
		return new Texture2D(1, 1);
	}

	static GameObject Point(float x, float y, float z)
	{
		var point = new GameObject("Point");
		point.transform.position = new Vector3(x, y, z);
		return point;
	}

	/// <summary>
	/// The tag equals the name, for example "deer". The prefab gets a trigger collider of the
	/// default radius, so its copies send OnTriggerEnter.
	/// </summary>
	static GameObject Animal(string tag, bool agr, AudioClip popal)
	{
		var animal = new GameObject(tag) { tag = tag, active = false };
		animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<Animation>();
		animal.AddComponent<Collider>().isTrigger = true;
		// The cast to Component gives both branches of the conditional one type. Through dynamic,
		// the assignments below are resolved against whichever script was added at run time, and a
		// field that script lacks throws there.
		dynamic script = agr ? animal.AddComponent<AgrMoveNavs>() : (Component)animal.AddComponent<MoveNavs>();
		script.animRun = Clip<AnimationClip>("run");
		script.animIdle = Clip<AnimationClip>("idle");
		script.animDeath = Clip<AnimationClip>("death");
		script.audioPopal = popal;
		// Only the aggressive script is given an attack clip.
		if (agr) script.animAttack = Clip<AnimationClip>("attack");
		return animal;
	}

	/// <summary>
	/// The fire object is a child, so Instantiate copies it with the dragon and remaps the copy's
	/// fire and WPT fields to the copy's own objects.
	/// </summary>
	static GameObject Dragon(AudioClip crash)
	{
		var dragon = new GameObject("dragon") { active = false };
		dragon.AddComponent<Animation>();
		dragon.AddComponent<Collider>().isTrigger = true;
		dragon.AddComponent<Rigidbody>().isKinematic = true;
		var fly = dragon.AddComponent<MoveBot>();
		fly.WPT = dragon.AddComponent<WaypointProgressTracker>();
		fly.animFly = Clip<AnimationClip>("fly");
		fly.audioCrash = crash;
		fly.fire = new GameObject("fire");
		fly.fire.transform.parent = dragon.transform;
		return dragon;
	}

	public static void Main(string[] args)
	{
		// Passing "agr" as the first argument gives aggressive animals; any other argument, or
		// none, gives the plain ones.
		var level = new Level(args.Length > 0 && args[0] == "agr");
		SpawnControl s = level.spawner;
		for (int frame = 1; ; frame++)
		{
			// At 0.02 seconds a frame there are 50 frames per simulated second, so frame % 50
			// prints one line per simulated second.
			Scene.Frame(0.02f);
			// A level load clears the scene at the end of the frame, so this level's objects are
			// gone and the run stops.
			if (Application.loadedLevel != 0)
			{
				Console.WriteLine("level " + Application.loadedLevel + " loaded");
				return;
			}
			// NGameMenu.State starts at GameGoing, its first enum value, until a script calls
			// OnWon or OnLost.
			bool over = level.menu.State != NGameMenu.EState.GameGoing;
			if (frame % 50 == 0 || over)
				Console.WriteLine("{0}  deer {1}  wolf {2}  rabbit {3}  dragon {4}  health {5}  {6}", level.round.timer.text,
					s.lab_Deer.text, s.lab_Wolf.text, s.lab_Rabbit.text, s.lab_Dragon.text, level.round.healt, level.menu.State);
			if (over)
			{
				Console.WriteLine(level.menu.State == NGameMenu.EState.Won ? "won" : "lost");
				return;
			}
		}
	}
}
