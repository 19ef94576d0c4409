/*
 * Checks what DataScript keeps in the test's save file. Values written in one run must be read
 * back after Restart, which resets everything except that file, and a fresh file gives the default
 * prices and locks.
 */
using UnityEngine;
using Xunit;

public class SavedDataTests : MatchTest
{
    [Fact]
    public void CoinsScoresAdsRemovalUnlocksAndSoundSettingsAreKeptToTheNextRun()
    {
        StartMatch();
        DataScript data = DataScript.Instance;
        data.SaveCoin(300);
        // Coin saves add up: 300 - 120 = 180 after the restart.
        data.SaveCoin(-120);
        data.SaveHiScore(42);
        data.BuyRemoveAds();
        data.UnlockChar(7);
        // Turning sound off directly in PlayerPrefs must leave music enabled.
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.Save();

        Restart();
        StartMatch();
        data = DataScript.Instance;
        Assert.Equal(180, data.GetCoin());
        Assert.Equal(42, data.GetHiScore());
        Assert.True(data.HasBuyRemoveAds());
        Assert.True(data.HasUnlockChar(7));
        Assert.False(OnePieceSoundManager.Instance.IsSoundEnable());
        Assert.True(OnePieceSoundManager.Instance.IsMusicEnable());
    }

    [Fact]
    public void CharacterPricesComeFromTheirDataFileAndFreeOnesAreUnlocked()
    {
        StartMatch();
        DataScript data = DataScript.Instance;
        // Character 0 costs nothing and 5 costs 500. Character 4 starts unlocked, and 5 starts
        // locked.
        Assert.Equal(0, data.GetCharPrice(0));
        Assert.Equal(500, data.GetCharPrice(5));
        Assert.True(data.HasUnlockChar(4));
        Assert.False(data.HasUnlockChar(5));
        Assert.False(data.HasBuyRemoveAds());
        Assert.Equal(0, data.GetCoin());
    }
}
