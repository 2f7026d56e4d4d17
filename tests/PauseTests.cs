/*
 * Tests the pause window against the game manager. Each test starts with a PauseWindow on a
 * UISprite object, a Dialog, and the Scene base's manager. The constructor runs one step and calls
 * TogglePause, so every test begins paused with a time scale of 0. The tests drive Escape and the
 * window and dialog buttons, then check the time scale, visibility, sprite alpha, hearts, the
 * loaded level and whether the manager survives.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Scene
{
	readonly PauseWindow window;
	readonly UISprite sprite;

	public PauseTests()
	{
		sprite = new GameObject("PauseWindow").AddComponent<UISprite>();
		window = sprite.gameObject.AddComponent<PauseWindow>();
		new GameObject("Dialog").AddComponent<Dialog>();
		Engine.Step();
		manager.TogglePause();
	}

	[Fact]
	public void PauseStopsTimeAndEscapeOrResumeGoesOn()
	{
		Assert.Equal(0, Time.timeScale);
		Assert.True(window.gameObject.activeSelf);
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(window.gameObject.activeSelf);

		manager.TogglePause();
		window.OnResumeClicked();
		Assert.Equal(1, Time.timeScale);
		manager.TogglePause();
		// With an object named Clear present, Escape and a step leave the window open.
		new GameObject("Clear");
		Engine.Press(KeyCode.Escape);
		Engine.Step();

		Assert.True(window.gameObject.activeSelf);
	}

	[Fact]
	public void RetryAsksThenCostsAHeartAndReloads()
	{
		// The Scene base starts with 3 hearts. The second button cancels at no cost, and the first
		// spends one heart, so 3 becomes 2.
		window.OnRetryClicked();
		Assert.Equal(0, sprite.alpha);
		Assert.True(Dialog.instance.gameObject.activeSelf);
		Assert.Equal(540, Dialog.instance.width);
		Assert.False(Dialog.instance.closeButtonEnabled);
		Dialog.instance.OnSecondButtonClicked();
		Assert.Equal(1, sprite.alpha);
		Assert.Equal(3, SaveManager.heart);
		Assert.True(Dialog.instance.closeButtonEnabled);

		window.OnRetryClicked();
		Dialog.instance.OnFirstButtonClicked();

		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, SaveManager.heart);
		Assert.False(manager);
		Assert.Equal("Stage1", Application.loadedLevelName);
	}

	[Fact]
	public void RetryWithNoHeartOnlyNotifies()
	{
		SaveManager.heart = 0;

		window.OnRetryClicked();
		Assert.Equal(320, Dialog.instance.height);
		Assert.Equal("OK", Dialog.instance.firstButtonText);
		Dialog.instance.OnSecondButtonClicked();

		Assert.Equal(1, sprite.alpha);
		Assert.True(manager);
		Assert.Equal(0, SaveManager.heart);
		Assert.False(Dialog.instance.singleButton);
	}

	[Fact]
	public void HomeRestartsTimeAndLoadsHome()
	{
		window.OnHomeClicked();

		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.False(manager);
	}
}
