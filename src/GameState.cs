/// <summary>
/// The match's phases, which GameStateManager records and Program prints.
/// </summary>
public enum GameState
{
    MainMenu,
    Playing,
    Paused,
    GameOver
}
