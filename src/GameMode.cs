/// <summary>
/// Game modes; the scene sets GameManager to singleplayer.
/// </summary>
public enum GameMode
{
    singleplayer,
    multiplayer
}
