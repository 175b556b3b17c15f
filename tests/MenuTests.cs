using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void CrosshairIsDrawnAtTheCentreOnlyWhileTheGameGoes()
	{
		var menu = Add<NGameMenu>();
		var aim = Add<AIMscript>();
		aim.aim = new Texture2D(64, 64);
		Scene.Frame(0.02f);
		var drawn = Assert.Single(GUI.drawn);
		Assert.Same(aim.aim, drawn.image);
		Assert.Equal(new Rect(900, 480, 120, 120), drawn.position);
		menu.OnWon();
		Scene.Frame(0.02f);
		Assert.Empty(GUI.drawn);
	}
}
