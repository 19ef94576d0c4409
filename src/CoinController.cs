using UnityEngine;

/// <summary>
/// Pays coins into the saved total. A lost match pays 20, set in GameController.
/// </summary>
public class CoinController : MonoBehaviour
{
    public enum RewardCoinMode
    {
        SOLO,
        TEAM
    }
    public const int SOLO_REWARD_COIN = 50;
    public const int TEAM_REWARD_COIN = 100;
    public static CoinController instance;

    void Awake()
    {
        instance = this;
    }

    public void AddCoin(int numCoin)
    {
        DataScript.Instance.SaveCoin(numCoin);
    }

    public static int GetRewardCoin(RewardCoinMode mode)
    {
        if (mode == RewardCoinMode.TEAM)
        {
            return TEAM_REWARD_COIN;
        }
        return SOLO_REWARD_COIN;
    }
}
