/*
 * Follows a match from a fallen fighter to the game-over screen and its buttons. The constructor
 * starts a match with the AI stopped. Game over comes delayGameOver after a fall, so the tests
 * wait just past that. They check GSM.gameState, Time.timeScale, the panels, the result and coin
 * texts, Application.loadedLevel, the coins DataScript keeps and the AdService counters. Coins are
 * only stored once the player quits or replays.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class EndOfMatchTests : MatchTest
{
    public EndOfMatchTests()
    {
        StartMatch();
        StopAi();
    }

    static GameController Game { get { return GameController.Instance; } }

    [Fact]
    public void AFallenEnemyEndsTheMatchWonAndQuitPaysTheReward()
    {
        Enemy.GetStrongAttack(100);
        // Waiting 0.1 s short of the delay and then 0.2 s more pins the switch to game over within
        // 0.1 s of delayGameOver.
        Wait(Game.delayGameOver - 0.1f);
        Assert.Equal(GameState.Playing, Game.GSM.gameState);
        Wait(0.2f);

        Assert.Equal(GameState.GameOver, Game.GSM.gameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("You Win", Game.resultText.text);
        Assert.Equal("50", Game.coinTxt.text);
        Assert.True(Game.gameoverPanel.activeSelf);
        Assert.True(Game.rewardVideoBtn.activeSelf);
        Assert.True(AdService.bannerShowing);

        // On the game-over screen Escape quits to level 0, pays the 50 shown and restores
        // timeScale 1. During play, as a later test shows, Escape pauses instead.
        Tap(KeyCode.Escape);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(50, DataScript.Instance.GetCoin());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AFallenPlayerLosesWithTwentyCoinsAndNoVideoOffer()
    {
        // Both fighters fall in the same frame, and this must count as a loss paying 20 with no
        // video offer.
        Player.GetLightAttack(100);
        Enemy.GetLightAttack(100);
        Wait(Game.delayGameOver + 0.1f);
        Assert.Equal("You Loose", Game.resultText.text);
        Assert.Equal("20", Game.coinTxt.text);
        Assert.False(Game.rewardVideoBtn.activeSelf);
    }

    [Fact]
    public void ATeamWinPaysTheTeamReward()
    {
        Restart();
        Scenes.isTeamBattle = true;
        StartMatch();
        StopAi();
        // In a team battle one fallen enemy leaves the match playing. The win, paying 100, comes
        // only after Fighters[3] falls too.
        Enemy.GetStrongAttack(100);
        Wait(Game.delayGameOver + 0.1f);
        Assert.Equal(GameState.Playing, Game.GSM.gameState);
        Fighters[3].GetStrongAttack(100);
        Wait(Game.delayGameOver + 0.1f);
        Assert.Equal("100", Game.coinTxt.text);
    }

    [Fact]
    public void HealthWatcherStartsTheGameOverOnce()
    {
        int changes = 0;
        // The counter is subscribed after the match has started, so 1 means only the move to
        // GameOver, despite two falls and three delays of waiting.
        Game.GSM.OnStateChange += () => changes++;
        Enemy.GetLightAttack(100);
        Player.GetLightAttack(100);
        Wait(Game.delayGameOver * 3);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void PausingHoldsTheMatchAndTheGameOverDelay()
    {
        Enemy.GetStrongAttack(100);
        Tap(KeyCode.Escape);
        Assert.Equal(GameState.Paused, Game.GSM.gameState);
        Assert.True(Game.pausePanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // timeScale is 0 while paused, and two full delays pass without the game-over switch, so
        // the delay does not run during a pause.
        Wait(Game.delayGameOver * 2);
        Assert.Equal(GameState.Paused, Game.GSM.gameState);

        Game.Resume();
        Assert.Equal(GameState.Paused, Game.GSM.lastGameState);
        Assert.False(Game.pausePanel.activeSelf);
        // After Resume the remaining delay runs out and the game ends. Pausing at game over then
        // gives level 0 after a frame.
        Wait(Game.delayGameOver + 0.1f);
        Assert.Equal(GameState.GameOver, Game.GSM.gameState);
        Game.Pause();
        Engine.RunFrames(1);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ReplayPaysAndReloadsTheMatch()
    {
        Enemy.GetStrongAttack(100);
        Wait(Game.delayGameOver + 0.1f);
        // R reloads level 1 and pays the 50 coins first. After one frame the match is back to full
        // health and Playing.
        Tap(KeyCode.R);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(50, DataScript.Instance.GetCoin());
        Engine.RunFrames(1);
        Assert.Equal(100, Enemy.health);
        Assert.Equal(GameState.Playing, Game.GSM.gameState);
    }

    [Fact]
    public void TheRewardVideoDoublesTheCoins()
    {
        Enemy.GetStrongAttack(100);
        Wait(Game.delayGameOver + 0.1f);
        // The double-coin panel replaces the game-over panel. Watching the video doubles the 50
        // shown to 100 and brings the game-over panel back, and Quit then pays the doubled amount.
        Game.RewardVideoBtnClick();
        Assert.True(Game.doubleCoinPanel.activeSelf);
        Assert.False(Game.gameoverPanel.activeSelf);
        Game.ClickYesToWatchVideo();
        Assert.Equal(1, AdService.videosShown);
        Assert.Equal("100", Game.coinTxt.text);
        Assert.True(Game.gameoverPanel.activeSelf);
        Game.Quit();
        Assert.Equal(100, DataScript.Instance.GetCoin());
    }

    [Fact]
    public void RateOpensTheAppPageAndTheHelpPanelShowsAndHides()
    {
        Game.Rate();
        // Rate must open the app URL once and nothing else.
        Assert.Equal(new[] { Game.appUrl }, Engine.openedUrls);
        Game.ShowHelpPanel();
        Assert.True(Game.helpPanel.activeSelf);
        Game.HideHelpPanel();
        Assert.False(Game.helpPanel.activeSelf);
        Game.Share();
        Engine.RunFrames(1);
        Assert.Equal(0, Application.loadedLevel);
    }
}
