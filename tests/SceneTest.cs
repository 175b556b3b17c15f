using UnityEngine;
using Xunit;

// The stand-in's scene is one static world: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Scene.Clear();
		AudioSource.played.Clear();
		Handheld.vibrations = 0;
		Application.loadedLevel = 0;
		Application.systemLanguage = SystemLanguage.English;
		Screen.width = 1920;
		Screen.height = 1080;
	}

	protected static T Add<T>(string name = "object") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>The example's level after its first frame, with the spawner stopped so that only the test's animals are about.</summary>
	protected static Level QuietLevel(bool agr)
	{
		var level = new Level(agr);
		Scene.Frame(0.02f);
		level.spawner.enabled = false;
		return level;
	}

	protected static GameObject Spawn(GameObject prefab, float x, float y, float z)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), prefab.transform.rotation);
	}

	/// <summary>A bullet at the target's place for one frame, as a shot would put it.</summary>
	protected static void Shoot(GameObject target)
	{
		var bullet = new GameObject("bullet") { tag = "bullet" };
		bullet.AddComponent<Collider>();
		bullet.transform.position = target.transform.position;
		Scene.Frame(0.02f);
		Object.Destroy(bullet);
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < seconds / 0.02f - 0.001f; i++) Scene.Frame(0.02f);
	}

	protected static Texture Drawn()
	{
		return Assert.Single(GUI.drawn).image;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " expected, was " + actual);
	}
}
