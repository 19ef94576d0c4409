/// <summary>
/// Holds the match state. Every SetGameState keeps the old state in lastGameState and raises
/// OnStateChange, even when the state does not change.
/// </summary>
public class GameStateManager
{
    public delegate void OnStateChangeHandler();
    public event OnStateChangeHandler OnStateChange;
    public GameState gameState;
    public GameState lastGameState;

    public void SetGameState(GameState state)
    {
        lastGameState = gameState;
        gameState = state;
        if (OnStateChange != null)
        {
            OnStateChange();
        }
    }
}
