using UnityEngine;
using Xunit;

public class AnimalTests : SceneTest
{
	[Fact]
	public void SpawnerFillsItsQuotaAndTheLastKillLoadsTheNextLevel()
	{
		SpawnControl spawner = new Level(false).spawner;
		spawner.sum_Wolf = spawner.sum_Rabbit = spawner.sum_Dragon = 0;
		spawner.sum_Deer = 1;
		Run(8);
		GameObject deer = GameObject.FindGameObjectWithTag("deer");
		Assert.Same(spawner.Navs, deer.GetComponent<MoveNavs>().navs);
		Assert.Equal("0/1", spawner.lab_Deer.text);
		Assert.False(spawner.lab_Wolf.gameObject.active);
		Shoot(deer);
		Run(0.04f);
		Assert.Equal("1/1", spawner.lab_Deer.text);
		Assert.Equal(1, Application.loadedLevel);
	}
}
