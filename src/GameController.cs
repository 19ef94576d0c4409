/*
 * Runs one match's flow through GameStateManager. Awake subscribes ProcessWhenGameStateChange and
 * starts in Playing. Keyboard and button handlers then request Paused, Playing or GameOver, and
 * the handler switches panels, time scale and banner ads. At GameOver it computes rewardCoin,
 * which stays in this object until Quit or Replay passes it to CoinController.AddCoin and loads a
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public float delayGameOver;
    public GameStateManager GSM;
    public static GameController Instance;
    public GameObject infoGroup;
    public GameObject gameoverPanel;
    public GameObject pausePanel;
    public GameObject helpPanel;
    public Text resultText;
    public Text coinTxt;
    public float maxPointX;
    public float minPointX;
    public string appUrl;
    public GameObject rewardVideoBtn;
    public GameObject doubleCoinPanel;
    private int rewardCoin;
    public const int MODE_ATK = 1;
    public const int MODE_DEF = 2;
    public int mode = MODE_ATK;


    private void Awake()
    {
        Instance = this;
        GSM = new GameStateManager();
        // The handler is attached before the first SetGameState call, so a notification from that
        // call reaches it.
        GSM.OnStateChange += ProcessWhenGameStateChange;
        GSM.SetGameState(GameState.Playing);
        AdmobManager.Instance.HideBanner();
    }

    private void Update()
    {
        // R replays from any state, including mid-match, where rewardCoin is still 0.
        if (Input.GetKeyDown(KeyCode.R))
        {
            Replay();
        }
        // Escape toggles pause while the match runs and leaves to scene 0 once it is over.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GSM.gameState != GameState.GameOver)
            {
                if (GSM.gameState != GameState.Paused)
                {
                    Pause();
                } else
                {
                    Resume();
                }
            } else
            {
                Quit();
            }
        }
    }

    private void ProcessWhenGameStateChange()
    {
        Debug.Log("Gamestate change from " + GSM.lastGameState + " to " + GSM.gameState);
        switch (GSM.gameState)
        {
            case GameState.GameOver:
                pausePanel.SetActive(false);
                gameoverPanel.SetActive(true);
                // A time scale of 0 halts scaled-time updates such as WaitForSeconds until
                // Playing, Quit or Replay set it back to 1.
                Time.timeScale = 0;
                // A player health of 0 or below is a loss worth a flat 20 coins, and any other end
                // counts as a win.
                if (HealthWatcher.instance.currentPlayersHealth <= 0)
                {
                    resultText.text = "You Loose";
                    rewardCoin = 20;
                } else
                {
                    resultText.text = "You Win";
                    if (PlayerSpawner.instance.isTeamBattle)
                    {
                        rewardCoin = CoinController.GetRewardCoin(CoinController.RewardCoinMode.TEAM);
                    } else
                    {
                        rewardCoin = CoinController.GetRewardCoin(CoinController.RewardCoinMode.SOLO);
                    }
                    // The double-coin video offer appears only on a win, and only when a video is
                    // already loaded.
                    if (AdmobManager.Instance.HasLoadVideo())
                    {
                        rewardVideoBtn.SetActive(true);
                    }


                }
                coinTxt.text = "" + rewardCoin;
                AdmobManager.Instance.CheckTimeToShowFullBanner();
                AdmobManager.Instance.ShowBanner();
                break;
            case GameState.Paused:
                Time.timeScale = 0;
                pausePanel.SetActive(true);
                AdmobManager.Instance.ShowBanner();
                break;
            case GameState.Playing:
                pausePanel.SetActive(false);
                Time.timeScale = 1;
                AdmobManager.Instance.HideBanner();
                break;
            case GameState.MainMenu:
                break;

        }
    }

    public void NextRound()
    {
        
    }

    IEnumerator EnemyAttackBack()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Must be started as a coroutine. The delay uses scaled time, so delayGameOver seconds pass
    /// only while the time scale is above 0.
    /// </summary>
    public IEnumerator GameOver()
    {
        yield return new WaitForSeconds(delayGameOver);
        GSM.SetGameState(GameState.GameOver);
    }

    /// <summary>
    /// At GameOver, a pause request becomes Quit instead.
    /// </summary>
    public void Pause()
    {
        if (GSM.gameState != GameState.GameOver)
        {
            GSM.SetGameState(GameState.Paused);
            SoundManager.Instance.MakeClickSound();
        } else
        {
            Quit();
        }

    }

    public void Resume()
    {
        GSM.SetGameState(GameState.Playing);
        SoundManager.Instance.MakeClickSound();
    }

    public void Quit()
    {
        // Time scale is reset first because pause and game over leave it at 0, which would carry
        // into the loaded scene.
        Time.timeScale = 1;
        Application.LoadLevel(0);
        // Unlike Replay, this skips the coin grant when no CoinController instance exists.
        if (CoinController.instance != null)
        {
            CoinController.instance.AddCoin(rewardCoin);
        }
        // At GameOver the state handler has already called CheckTimeToShowFullBanner, so it is
        // called here only for other states.
        if (GSM.gameState != GameState.GameOver)
        {
            AdmobManager.Instance.CheckTimeToShowFullBanner();
        }
        if (!AdmobManager.Instance.HasLoadVideo())
        {
            AdmobManager.Instance.RequestRewardBasedVideo();
        }
        SoundManager.Instance.MakeClickSound();



    }

    public void Replay()
    {
        Time.timeScale = 1;
        CoinController.instance.AddCoin(rewardCoin);
        SoundManager.Instance.MakeClickSound();
        // Reloads the active scene by its build index.
        SceneManager.LoadScene(Application.loadedLevel);
        AdmobManager.Instance.CheckTimeToShowFullBanner();
    }

    public void Share()
    {
        Quit();
    }

    public void Rate()
    {
        SoundManager.Instance.MakeClickSound();
        Application.OpenURL(appUrl);
    }

    public void IncreaseScore()
    {
    }

    public void IncreaseCoin(int numCoin)
    {

    }
    public void RewardVideoBtnClick()
    {

        rewardVideoBtn.SetActive(false);
        doubleCoinPanel.SetActive(true);
        gameoverPanel.SetActive(false);
    }

    public void ClickYesToWatchVideo()
    {
        AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_DOUBLE_COIN;
        AdmobManager.Instance.ShowRewardVideo();
        gameoverPanel.SetActive(true);
        doubleCoinPanel.SetActive(false);
    }

    public void ClickNoToWatchVideo()
    {
        doubleCoinPanel.SetActive(false);
        gameoverPanel.SetActive(true);
    }

    public void ShowHelpPanel()
    {
        helpPanel.SetActive(true);
    }

    public void HideHelpPanel()
    {
        helpPanel.SetActive(false);
    }

    /// <summary>
    /// Doubles the pending reward and refreshes its text: 30 becomes 60, and a second call gives
    /// 120.
    /// </summary>
    public void DoubleCoin()
    {
        rewardCoin *= 2;
        coinTxt.text = "" + rewardCoin;
    }
}
