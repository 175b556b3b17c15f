/*
 * Checks RoundController's timer, damage and health, the score steps in OneTupGUI, NGameMenu's
 * states and LifetimeDestroyer. Levels come from QuietLevel, so the spawner adds nothing. State is
 * read from labels, bar values, GUI.drawn, AudioSource.played and menu.State.
 */
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
	[Fact]
	public void TimerCountsDownAndTheRoundIsLostAtZero()
	{
		Level level = QuietLevel(false);
		level.round.levelTime = 2;
		Scene.Frame(0.02f);
		Assert.Equal("00:01", level.round.timer.text);
		// The health bar is hidden on a passive level.
		Assert.False(level.round.hp_bar.gameObject.active);
		Run(2);
		Assert.Equal("00:00", level.round.timer.text);
		Assert.Equal(NGameMenu.EState.Lost, level.menu.State);
	}

	[Fact]
	public void DamageComesAtMostOnceIn15SecondsWithAHalfSecondFlash()
	{
		RoundController round = QuietLevel(true).round;
		// Two calls before a frame count as one hit. The bar's 0.8 is 4 of 5.
		round.DamageMe();
		round.DamageMe();
		Scene.Frame(0.02f);
		Assert.Equal(4, round.healt);
		Assert.Equal(0.8f, round.hp_bar.value);
		Assert.Contains(GUI.drawn, d => d.image == round.muHit);
		// The muHit flash is gone after 25 frames.
		Run(0.5f);
		Assert.DoesNotContain(GUI.drawn, d => d.image == round.muHit);
		// At about 0.52 s a new hit is still blocked, but at about 1.52 s it lands.
		round.DamageMe();
		Assert.Equal(4, round.healt);
		Run(1);
		round.DamageMe();
		Assert.Equal(3, round.healt);
		Assert.Equal(2, AudioSource.played.Count);
	}

	[Fact]
	public void HealthEndsTheRoundOnlyOnAggressiveLevels()
	{
		foreach (bool agr in new[] { false, true })
		{
			Level level = QuietLevel(agr);
			// Zero health ends the round only when agr is true.
			level.round.healt = 0;
			Scene.Frame(0.02f);
			Assert.Equal(agr ? NGameMenu.EState.Lost : NGameMenu.EState.GameGoing, level.menu.State);
		}
	}

	[Fact]
	public void ScoreMilestonesStepTheBarAndTargetAndTheLastWins()
	{
		// The best score is read from the "best_dists" preference.
		PlayerPrefs.SetInt("best_dists", 250);
		Level level = QuietLevel(false);
		OneTupGUI scores = level.scores;
		Assert.Equal("250", scores.labBestScores.text);
		Assert.Equal("0/100", scores.labScores.text);
		// A score of 600 moves the bar to 0.3 and the target to 700.
		scores.scores = 600;
		Run(0.04f);
		Assert.Equal(0.3f, scores.uiPB.value);
		Assert.Equal("600/700", scores.labScores.text);
		// A score of 30000 fills the bar and wins the round.
		scores.scores = 30000;
		Scene.Frame(0.02f);
		Assert.Equal(1f, scores.uiPB.value);
		Assert.Equal(NGameMenu.EState.Won, level.menu.State);
	}

	[Fact]
	public void MenuStateGoesFromTheStartUntilWonOrLost()
	{
		var menu = Add<NGameMenu>();
		Scene.Frame(0.02f);
		Assert.Same(menu, NGameMenu.Instance);
		Assert.Equal(NGameMenu.EState.GameGoing, menu.State);
		menu.OnLost();
		Assert.Equal(NGameMenu.EState.Lost, menu.State);
		// OnWon still takes effect after OnLost.
		menu.OnWon();
		Assert.Equal(NGameMenu.EState.Won, menu.State);
	}

	[Fact]
	public void ObjectIsDestroyedOnceItsLifetimeHasPassed()
	{
		var life = Add<LifetimeDestroyer>();
		life.LifeTime = 1;
		// With LifeTime 1, the object is alive after 45 frames and gone after 55.
		Run(0.9f);
		Assert.True(life.gameObject);
		Run(0.2f);
		Assert.False(life.gameObject);
	}
}
