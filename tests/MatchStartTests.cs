/*
 * Starts a match the usual way and checks what it must leave set up: scene 1 loaded, the singleton
 * managers alive, play running with no banner, and the fighters on their layers. It also checks
 * that the AI targets the player, that each skill is owned by the player, and that the bar and
 * watcher show full health.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MatchStartTests : MatchTest
{
    [Fact]
    public void FirstSceneManagersPersistAndTheMatchWakesPlaying()
    {
        StartMatch();

        Assert.Equal(1, Application.loadedLevel);
        Assert.True(DataScript.Instance != null && AdmobManager.Instance != null);
        Assert.True(OnePieceSoundManager.Instance != null && SoundManager.Instance != null);
        Assert.Equal(GameState.Playing, GameController.Instance.GSM.gameState);
        Assert.False(AdService.bannerShowing);
        Assert.Same(Player, PlayerController.instance);
        Assert.Equal(LayerMask.NameToLayer("Player"), Player.gameObject.layer);
        Assert.Equal(LayerMask.NameToLayer("Enemy"), Enemy.gameObject.layer);
        // The enemy's AI is aimed at the player it was spawned against.
        Assert.Same(Player, Enemy.aiController.enemy);
        Assert.Equal(1.5f, Enemy.aiController.attackViewLength);
        Assert.All(Player.skillStatus, s => Assert.Same(Player, s.playerController));
        Assert.Equal(1f, PlayerHealthBar.instance.slider.value);
        Assert.Equal(100f, HealthWatcher.instance.currentPlayersHealth);
    }
}
