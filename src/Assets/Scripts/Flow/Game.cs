/// <summary>
/// Holds the single shared game state that menus, animals and buttons read.
/// </summary>
public class Game
{
    public enum State
    {
        Initial,
        Running,
        GameOver,
        Paused,
        Tutorial
    }
    public static State GameState;
}
