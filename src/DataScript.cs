/*
 * Keeps the player's persistent data in PlayerPrefs behind one singleton that survives scene
 * loads: coins, high score, the ad-removal flag and character unlocks. Character prices are read
 * once in Start from CharPriceInfo. Getters read PlayerPrefs directly, and each setter saves at
 * once.
 */
using UnityEngine;

public class DataScript : MonoBehaviour
{
    public static DataScript Instance;
    int[] charPriceInfo;

    /// <summary>
    /// Keeps the first instance across scene loads and destroys any later copy, so Instance points
    /// to the survivor.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        if (!PlayerPrefs.HasKey("IsTraining"))
        {
            //Lan dau truy cap , chua hoc qua
            PlayerPrefs.SetInt("IsTraining", 0);
        }

        // Keys "0" to "4" are set to 1 on every Start, so HasUnlockChar returns true for
        // characters 0 through 4 whatever their price.
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetInt("" + i, 1);
        }

        charPriceInfo = CharPriceInfo.Load("charpriceinfo").charPrices;
        PlayerPrefs.Save();
    }
    //Get Save Coin
    public int GetCoin()
    {
        return PlayerPrefs.GetInt("Coin");
    }

    /// <summary>
    /// Adds numCoin to the stored total, and a missing key reads as 0. Example: with 150 stored,
    /// SaveCoin(-50) leaves 100.
    /// </summary>
    public void SaveCoin(int numCoin)
    {
        int currentCoin = GetCoin();
        currentCoin = currentCoin + numCoin;
        PlayerPrefs.SetInt("Coin", currentCoin);
        PlayerPrefs.Save();
    }

    //Get Save HightScore
    public int GetHiScore()
    {
        return PlayerPrefs.GetInt("HiScore");
    }
    public void SaveHiScore(int newHiScore)
    {
        PlayerPrefs.SetInt("HiScore", newHiScore);
        PlayerPrefs.Save();
    }

    //Xu ly remove Ads
    public bool HasBuyRemoveAds()
    {
        int buyRemoveAds = PlayerPrefs.GetInt("RemoveAds");
        if (buyRemoveAds == 0)
        {
            return false;
        }
        return true;
    }
    public void BuyRemoveAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.Save();
    }
    
    //Luu thong tin Unlock Char
    public int GetCharPrice(int indexOfChar)
    {
        return charPriceInfo[indexOfChar];
    }

    /// <summary>
    /// A price of 0 counts as unlocked with no stored record. Otherwise the key named by the index
    /// must hold 1: index 7 with no "7" key reads 0 and returns false. Prices are only available
    /// after Start has filled charPriceInfo.
    /// </summary>
    public bool HasUnlockChar(int indexOfChar)
    {
        if (GetCharPrice(indexOfChar) == 0)//gia=0 la mien phi
        {
            return true;
        }

        int isUnlock = PlayerPrefs.GetInt("" + indexOfChar);
        if (isUnlock == 1)
        {
            return true;
        }
        return false;
    }

    public void UnlockChar(int indexOfChar)
    {
        PlayerPrefs.SetInt("" + indexOfChar, 1);
        PlayerPrefs.Save();
    }
}
