/*
 * Tests both sound managers through the engine's list of played audio sources. It checks that
 * clips play in call order at half volume, that a played source outlives a level load until its
 * clip's length has passed, and that the "sound" preference silences both managers.
 */
using UnityEngine;
using Xunit;

public class SoundTests : MatchTest
{
    [Fact]
    public void ClipsPlayOnceAtHalfVolumeAndTheirObjectGoesWhenTheyEnd()
    {
        StartMatch();
        OnePieceSoundManager.Instance.MakeSwordSound();
        SoundManager.Instance.MakeClickSound();
        Assert.Equal(new[] { "sword", "click" }, Engine.playedSounds.ConvertAll(s => s.clip.name));
        Assert.All(Engine.playedSounds, s => Assert.Equal(0.5f, s.volume));
        AudioSource sword = Engine.playedSounds[0];
        // Loading level 0 must not remove the sword source early: it survives one frame and is
        // null only after waiting the clip's length.
        Application.LoadLevel(0);
        Engine.RunFrames(1);
        Assert.True(sword != null);
        Wait(sword.clip.length);
        Assert.True(sword == null);
    }

    [Fact]
    public void SoundIsOnForAFreshSaveWhicheverManagerWakesFirst()
    {
        // This SoundManager wakes before the match's managers; with no "sound" preference saved,
        // the hit still plays.
        new GameObject("SoundManager").AddComponent<SoundManager>().hitSound = new AudioClip("hit", 0.5f);
        StartMatch();
        SoundManager.Instance.HitSound();
        Assert.Single(Engine.playedSounds);
    }

    [Fact]
    public void TheSoundPreferenceSilencesBothManagers()
    {
        PlayerPrefs.SetInt("sound", 0);
        StartMatch();
        OnePieceSoundManager.Instance.MakeBombSound();
        SoundManager.Instance.ExplosionSound();
        Assert.Empty(Engine.playedSounds);
    }
}
