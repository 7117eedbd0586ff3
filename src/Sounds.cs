/// <summary>
/// Every sound the game plays; AudioManager keeps one clip per value, indexed by it.
/// </summary>
public enum Sounds
{
    buttonClick,
    ballshoot,
    obstacleHit,
    levelComplete,
    checkPointReached,
    gameover,
    coinCollect,
    captureScreenShot,
    fantastic,
    amazing,
    awesome
}
