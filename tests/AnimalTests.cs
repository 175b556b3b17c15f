/*
 * Exercises animal behaviour frame by frame through the SceneTest helpers. Spawn places prefab
 * copies, Run advances fixed 0.02 s frames, and Shoot leaves a tagged bullet on a target for one
 * frame. Results are read from animation names, positions, AudioSource.played, the spawner's kill
 * counters and Application.loadedLevel. QuietLevel stops the spawner so only the test's animals
 * move, while the quota tests build a Level directly so the spawner runs.
 */
using UnityEngine;
using Xunit;

public class AnimalTests : SceneTest
{
	[Fact]
	public void AggressiveAnimalRoamsAwayChasesNearAndBitesWithinFourUnitsUntilShot()
	{
		Level level = QuietLevel(true);
		GameObject far = Spawn(level.spawner.prefabWolf, 40, 0, 0);
		// The far wolf gets a single nav point 10 units away in z, so it can move only along z.
		far.GetComponent<AgrMoveNavs>().navs = new[] { new GameObject("nav") };
		far.GetComponent<AgrMoveNavs>().navs[0].transform.position = new Vector3(40, 0, 10);
		GameObject wolf = Spawn(level.spawner.prefabWolf, 8, 0, 0);
		wolf.GetComponent<AgrMoveNavs>().navs = level.spawner.Navs;
		// Run(0.5f) is 25 frames.
		Run(0.5f);
		// The far wolf keeps x at exactly 40 while z grows, so it heads for its nav instead of
		// chasing.
		Assert.Equal(40, far.transform.position.x);
		Assert.True(far.transform.position.z > 1);
		Assert.Equal("run", wolf.GetComponent<Animation>().playing);
		// The near wolf starts at x 8 and must have covered at least one unit toward the origin.
		Assert.True(wolf.transform.position.x < 7);
		Run(1);
		Assert.Equal("attack", wolf.GetComponent<Animation>().playing);
		// After 50 more frames there has been one bite, bringing health to 4.
		Assert.Equal(4, level.round.healt);
		Shoot(wolf);
		Run(0.04f);
		Assert.Equal("death", wolf.GetComponent<Animation>().playing);
		// A shot plays "hit" and then "popal", in that order.
		Assert.Equal(new[] { "hit", "popal" }, AudioSource.played.ConvertAll(c => c.name));
		Assert.Equal(1, level.spawner.cur_Wolf);
		// Run(9.9f) is 495 frames. The corpse must still exist then and be gone 5 frames later,
		// which relies on a destroyed object converting to false.
		Run(9.9f);
		Assert.True(wolf);
		Run(0.1f);
		Assert.False(wolf);
		// No further bite came from the dying wolf.
		Assert.Equal(4, level.round.healt);
	}

	[Fact]
	public void PassiveAnimalRunsToItsNavIdlesAndDiesOnceFromABullet()
	{
		Level level = QuietLevel(false);
		GameObject deer = Spawn(level.spawner.prefabDeer, 10, 0, 0);
		deer.GetComponent<MoveNavs>().navs = new[] { level.spawner.Navs[0] };
		Run(0.5f);
		Assert.Equal("run", deer.GetComponent<Animation>().playing);
		Run(1);
		// After about 1.5 s the deer is within one unit of its only nav point.
		Assert.True(Vector3.Distance(level.spawner.Navs[0].transform.position, deer.transform.position) < 1);
		Assert.Equal("idle", deer.GetComponent<Animation>().playing);
		Shoot(deer);
		Run(1);
		Assert.Equal("death", deer.GetComponent<Animation>().playing);
		// Assert.Single shows that a full second after the shot only one sound played, with no
		// "hit".
		Assert.Equal("popal", Assert.Single(AudioSource.played).name);
		Assert.Equal(1, level.spawner.cur_Deer);
	}

	[Fact]
	public void DragonFliesRoundItsCircuitAndFallsWhenShot()
	{
		Level level = QuietLevel(false);
		GameObject dragon = Spawn(level.spawner.prefabDragon1, 20, 20, 1.5f);
		var tracker = dragon.GetComponent<WaypointProgressTracker>();
		tracker.circuit = level.spawner.Ways[0];
		Run(0.4f);
		// In 20 frames the dragon moved from z 1.5 to z 1.1.
		Near(new Vector3(20, 20, 1.1f), dragon.transform.position);
		Run(0.2f);
		Near(tracker.circuit.waypoints[1].position, tracker.target.position);
		Shoot(dragon);
		// A single frame after the shot, the dragon becomes a solid, gravity-driven rigidbody and
		// its fire object is switched off.
		Scene.Frame(0.02f);
		Assert.False(dragon.GetComponent<Collider>().isTrigger);
		Assert.False(dragon.GetComponent<Rigidbody>().isKinematic);
		Assert.True(dragon.GetComponent<Rigidbody>().useGravity);
		Assert.False(dragon.GetComponent<MoveBot>().fire.active);
		Assert.Equal("crash", Assert.Single(AudioSource.played).name);
		Assert.Equal(1, level.spawner.cur_Dragon);
		// The body is removed between 4.9 s and 5.1 s after it falls.
		Run(4.9f);
		Assert.True(dragon);
		Run(0.2f);
		Assert.False(dragon);
	}

	[Fact]
	public void SpawnerFillsItsQuotaAndTheLastKillLoadsTheNextLevel()
	{
		SpawnControl spawner = new Level(false).spawner;
		// The quota is set to one deer only, so a single kill meets every quota.
		spawner.sum_Wolf = spawner.sum_Rabbit = spawner.sum_Dragon = 0;
		spawner.sum_Deer = 1;
		// Run(8) is 400 frames, which leaves time for the deer to spawn.
		Run(8);
		GameObject deer = GameObject.FindGameObjectWithTag("deer");
		Assert.Same(spawner.Navs, deer.GetComponent<MoveNavs>().navs);
		// The label reads kills over quota.
		Assert.Equal("0/1", spawner.lab_Deer.text);
		Assert.False(spawner.lab_Wolf.gameObject.active);
		Shoot(deer);
		Run(0.04f);
		Assert.Equal("1/1", spawner.lab_Deer.text);
		// The last kill moves loadedLevel from 0 to 1.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MetQuotasLoadTheNextLevelOnlyWhileTheGameGoes()
	{
		var level = new Level(false);
		SpawnControl spawner = level.spawner;
		spawner.sum_Deer = spawner.sum_Wolf = spawner.sum_Rabbit = spawner.sum_Dragon = 0;
		// All quotas are zero and so already met, but with the round lost no load happens during 5
		// frames.
		level.menu.OnLost();
		Run(0.1f);
		Assert.Equal(0, Application.loadedLevel);
		level.menu.State = NGameMenu.EState.GameGoing;
		// One frame after returning to GameGoing, the next level loads.
		Scene.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SoundPlayerPlaysTheClipOfTheName()
	{
		var sounds = Add<SoundPlayer>();
		sounds.clips = new[] { new AudioClip { name = "popal" }, new AudioClip { name = "crash" } };
		// The first frame sets SoundPlayer.Instance.
		Scene.Frame(0.02f);
		SoundPlayer.Instance.Play("crash");
		// Play looks the clip up by name and records that same clip object.
		Assert.Same(sounds.clips[1], Assert.Single(AudioSource.played));
	}
}
