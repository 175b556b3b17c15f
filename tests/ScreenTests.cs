/*
 * Checks the values AppSettings reads, its private language choice reached through reflection,
 * BannerSetup's anchors, VectorPuli's aiming and CameraRotator's sway. The 1080 screen height and
 * English system language come from the SceneTest constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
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
		// ScreenHeight is 84% of the 1080 screen height, which is 907.2.
		Assert.Equal(1080 * 0.84f, AppSettings.ScreenHeight);
	}

	[Fact]
	public void LanguageIsTheDevicesWhenListedElseTheFirst()
	{
		// The device language is used when it is in the list, so English gives English. German is
		// not listed, so the first entry, Russian, is chosen.
		MethodInfo pick = typeof(AppSettings).GetMethod("GetLanguage", BindingFlags.NonPublic | BindingFlags.Static);
		object[] listed = { new List<string> { "Russian", "English" } };
		Assert.Equal(SystemLanguage.English, pick.Invoke(null, listed));
		Application.systemLanguage = SystemLanguage.German;
		Assert.Equal(SystemLanguage.Russian, pick.Invoke(null, listed));
	}

	[Fact]
	public void BannerRaisesTheAnchorsWhenOnAndIsHiddenWhenOff()
	{
		BannerSetup banner = Banner();
		Scene.Frame(0.02f);
		// With the banner on, both bottom anchors and the banner's top anchor are 115.
		Assert.Equal(115, banner.menuWidget.bottomAnchor.absolute);
		Assert.Equal(115, banner.userWidget.bottomAnchor.absolute);
		Assert.Equal(115, banner.bannerWidget.topAnchor.absolute);
		Assert.True(banner.bannerWidget.gameObject.active);
		FieldInfo on = typeof(AppSettings).GetField("banner", BindingFlags.NonPublic | BindingFlags.Static);
		on.SetValue(null, false);
		try
		{
			banner = Banner();
			Scene.Frame(0.02f);
			Assert.Equal(0, banner.menuWidget.bottomAnchor.absolute);
			Assert.Equal(0, banner.bannerWidget.topAnchor.absolute);
			Assert.False(banner.bannerWidget.gameObject.active);
		}
		finally
		{
			on.SetValue(null, true);
		}
	}

	static BannerSetup Banner()
	{
		var banner = Add<BannerSetup>();
		banner.menuWidget = Add<UIWidget>();
		banner.bannerWidget = Add<UIWidget>();
		banner.userWidget = Add<UIWidget>();
		banner.uiRoot = Add<UIRoot>();
		return banner;
	}

	[Fact]
	public void BulletTurnsToWhatTheScreenCentreRayHits()
	{
		// The camera carries the MainCamera tag so the centre ray is cast from it.
		Add<Camera>("camera").gameObject.tag = "MainCamera";
		var target = Add<Collider>("target");
		target.transform.position = new Vector3(0, 0, 20);
		target.radius = 1;
		var bullet = Add<VectorPuli>();
		bullet.transform.position = new Vector3(3, 0, 0);
		Scene.Frame(0.02f);
		// The expected aim runs from the bullet at (3,0,0) toward (0,0,19), the near face of the
		// radius-1 target at z 20, and is compared with the bullet's forward axis.
		Vector3 way = new Vector3(-3, 0, 19);
		Near(way * (1 / way.magnitude), bullet.transform.rotation * new Vector3(0, 0, 1));
	}

	[Fact]
	public void CameraSwaysLeftThenRightThenBackToLevelAndStops()
	{
		var rotator = Add<CameraRotator>();
		Scene.Frame(0.02f);
		rotator.Rotate();
		// Rotate triggers one vibration.
		Assert.Equal(1, Handheld.vibrations);
		float least = 0, most = 0;
		for (int i = 0; i < 1500; i++)
		{
			Scene.Frame(0.02f);
			float z = rotator.transform.rotation.eulerAngles.z;
			// Angles are mapped from 0–360 to −180..180 so that a left tilt counts as negative.
			z = z > 180 ? z - 360 : z;
			least = Math.Min(least, z);
			most = Math.Max(most, z);
		}
		// Across 1500 frames the sway peaks between 2 and 2.02 degrees each way.
		Assert.InRange(least, -2.02f, -2f);
		Assert.InRange(most, 2f, 2.02f);
		float end = rotator.transform.rotation.eulerAngles.z;
		Assert.True(end < 0.02f || end > 359.98f);
		Run(1);
		// The angle stays unchanged for another 50 frames, so the sway has stopped.
		Assert.Equal(end, rotator.transform.rotation.eulerAngles.z);
	}
}
