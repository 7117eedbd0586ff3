/// <summary>
/// The game's screens. UIManager indexes UICanvas with these values, so the scene orders its
/// canvases the same way.
/// </summary>
public enum GameStates
{
    MainMenu,
    Gameplay,
    LevelComplete,
    GameOver,
    Revive,
    shop
}
