using System;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void SettingsAreReadFromTheResourceFile()
	{
		Assert.True(AppSettings.Banner);
		Assert.Equal("com.hunting.game", AppSettings.Boundle);
		Assert.Equal(SystemLanguage.English, AppSettings.Language);
		Assert.Equal(1080 * 0.84f, AppSettings.ScreenHeight);
	}

	[Fact]
	public void CameraSwaysLeftThenRightThenBackToLevelAndStops()
	{
		var rotator = Add<CameraRotator>();
		Scene.Frame(0.02f);
		rotator.Rotate();
		Assert.Equal(1, Handheld.vibrations);
		float least = 0, most = 0;
		for (int i = 0; i < 1500; i++)
		{
			Scene.Frame(0.02f);
			float z = rotator.transform.rotation.eulerAngles.z;
			z = z > 180 ? z - 360 : z;
			least = Math.Min(least, z);
			most = Math.Max(most, z);
		}
		Assert.InRange(least, -2.02f, -2f);
		Assert.InRange(most, 2f, 2.02f);
		float end = rotator.transform.rotation.eulerAngles.z;
		Assert.True(end < 0.02f || end > 359.98f);
		Run(1);
		Assert.Equal(end, rotator.transform.rotation.eulerAngles.z);
	}
}
