/*
 * Checks menu-side components, each test starting from an empty scene: the crosshair, the menu
 * button, the full-screen picture menu, the tutorial hints and the blinking arrow. Tests add
 * components with Add, step frames, then read GUI.drawn, Application.loadedLevel or active flags.
 * The expected numbers rely on the 1920×1080 screen and level 0 set by the base constructor.
 */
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
		// The 120×120 rectangle is centred on the screen, with 900+60=960 and 480+60=540, and its
		// size is independent of the 64×64 texture.
		Assert.Equal(new Rect(900, 480, 120, 120), drawn.position);
		menu.OnWon();
		Scene.Frame(0.02f);
		// After OnWon, nothing at all is drawn.
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void MenuButtonLoadsTheMenuLevel()
	{
		// Starting at level 2 makes the load of level 0 visible.
		Application.loadedLevel = 2;
		var button = Add<gotomenu>();
		Scene.Frame(0.02f);
		button.But_Menu_Click();
		Scene.Frame(0.02f);
		Assert.Equal(0, Application.loadedLevel);
		// The button's object is destroyed after the click.
		Assert.False(button);
	}

	[Fact]
	public void FullScreenPictureFitsByWidthOrHeightAndEscapeGoesBackToTheMenu()
	{
		Application.loadedLevel = 2;
		FullScreenMenu wide = Picture(2100, 900);
		FullScreenMenu menu = Picture(400, 300);
		Scene.Frame(0.02f);
		// A 2100×900 picture is wider than the 16:9 screen and fits by height, while a 400×300
		// picture is narrower and fits by width with a 4/3 ratio.
		Assert.Equal(UIWidget.AspectRatioSource.BasedOnHeight, wide.fullScreenTex.keepAspectRatio);
		Assert.Equal(UIWidget.AspectRatioSource.BasedOnWidth, menu.fullScreenTex.keepAspectRatio);
		Assert.Equal(4f / 3, menu.fullScreenTex.aspectRatio);
		// Pressing Escape hides the controls, shows the loading indicator and loads level 0.
		Input.keysDown.Add(KeyCode.Escape);
		Scene.Frame(0.02f);
		Assert.False(menu.controls[0].active);
		Assert.True(menu.loadingIndicator.active);
		Assert.Equal(0, Application.loadedLevel);
	}

	static FullScreenMenu Picture(int width, int height)
	{
		var menu = Add<FullScreenMenu>();
		menu.fullScreenTex = Add<UITexture>();
		menu.fullScreenTex.mainTexture = new Texture2D(width, height);
		menu.loadingIndicator = new GameObject("loading") { active = false };
		menu.controls = new[] { new GameObject("button") };
		return menu;
	}

	[Fact]
	public void TutorialShowsJoystickThenHandsThenArmOneStepAClick()
	{
		var hints = Add<PreviewControl>();
		// Each hint is a distinct texture, so Assert.Same can tell which one Drawn returns.
		hints.joysLeft = new Texture2D(1, 1);
		hints.joysUp = new Texture2D(1, 1);
		hints.left_hand = new Texture2D(1, 1);
		hints.right_hand = new Texture2D(1, 1);
		hints.arm = new Texture2D(1, 1);
		Scene.Frame(0.02f);
		Assert.Same(hints.joysLeft, Drawn());
		// Within 15 frames the joystick hint changes from left to up.
		Run(0.3f);
		Assert.Same(hints.joysUp, Drawn());
		// A press of mouse button 0 moves the tutorial on one step.
		Input.buttonsDown.Add(0);
		Scene.Frame(0.02f);
		Assert.Same(hints.left_hand, Drawn());
		// The left hand changes to the right hand within 25 frames.
		Run(0.5f);
		Assert.Same(hints.right_hand, Drawn());
		Input.buttonsDown.Add(0);
		Scene.Frame(0.02f);
		Assert.Same(hints.arm, Drawn());
	}

	[Fact]
	public void ArrowIsHiddenForTheFirstHalfOfEachSecond()
	{
		var arrow = Add<strelka>();
		Renderer renderer = arrow.gameObject.AddComponent<Renderer>();
		Scene.Frame(0.02f);
		// The renderer is off in the first frame, on after about 0.52 s, and off again at about
		// 1.12 s.
		Assert.False(renderer.enabled);
		Run(0.5f);
		Assert.True(renderer.enabled);
		Run(0.6f);
		Assert.False(renderer.enabled);
	}
}
