/*
 * Checks game rules against the running game that Launch brings up. Each test sets saved
 * preferences or singleton fields, then drives frames or scripted steps through Do. It then
 * asserts on singletons, saved values, visible canvases and files in the test folder. Preferences
 * a test relies on are set before Launch. Table-driven tests loop over tuples so one setup covers
 * several levels.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void LevelBandsSetTheBallsAndThePrefabRange()
    {
        Launch();
        LevelManager levels = LevelManager.instance;
        // Each tuple is level, ball total, prefab min and prefab max. Pairs like 3/4, 10/11, 20/21
        // and 35/36 sit on each side of a band edge, so an off-by-one boundary fails here.
        foreach (var (level, balls, min, max) in new[] { (3, 30, 0, 9), (4, 40, 3, 9), (10, 40, 3, 9), (11, 50, 5, 15), (20, 50, 5, 15), (21, 50, 10, 15), (35, 50, 10, 15), (36, 50, 10, 20), (71, 50, 15, 20) })
        {
            levels.current_level = level;
            levels.setTotalBallzAccordingToLevel();
            // Ball total and prefab range come from two separate calls, so both run for every row.
            GameManager.instance.RangeOfLevelFromList();
            Assert.Equal(balls, levels.total_ball_of_perticular_level);
            Assert.Equal((min, max), (GameManager.instance.min_range_value_from_levelList, GameManager.instance.max_range_value_from_levelList));
        }
    }

    [Fact]
    public void CheckpointsRaiseThePerBallScoreEveryFifthLevelAndAskForARatingEveryTenth()
    {
        Launch();
        LevelManager levels = LevelManager.instance;
        // Rows run in order and share the saved per-ball score: level 4 leaves it at 5, level 5
        // raises it to 10 and level 10 to 15.
        foreach (var (level, perBallScore, ratingAsked) in new[] { (4, 5, false), (5, 10, false), (10, 15, true) })
        {
            Prefs.currentLevel = levels.current_level = level;
            levels.current_sub_level = 3;
            levels.saveCheckPoint();
            Assert.True(levels.is_checkpoint_reached);
            Assert.Equal(perBallScore, Prefs.perBallScore);
            Assert.Equal(level + 1, Prefs.currentLevel);
            // The rating prompt is checked only after just over a second; it must stay hidden for
            // levels 4 and 5 and appear for 10.
            Do("wait 1.1");
            Assert.Equal(ratingAsked, Shown("RateUsCanvas"));
        }
    }

    [Fact]
    public void HeldShotsSetThePraiseAndTheMultiplierAndAReleaseResetsThem()
    {
        Launch();
        Play();
        PlayerManager player = PlayerManager.instance;
        Input.SetMouseButton(true);
        StepUntil(() => player.counterOfScore == 1);
        int frame = Time.frameCount;
        StepUntil(() => player.counterOfScore == 8);
        // Seven counter steps in 35 frames means the counter advances once every five frames while
        // the button is held.
        Assert.Equal(35, Time.frameCount - frame);
        Assert.Equal(1, player.multiply_score);
        // At 9 the praise turns fantastic with multiplier 2; at 19 it turns amazing with
        // multiplier 3.
        StepUntil(() => player.counterOfScore == 9);
        Assert.True(player.is_fantastic);
        Assert.Equal(2, player.multiply_score);
        StepUntil(() => player.counterOfScore == 19);
        Assert.True(player.is_amazing);
        Assert.Equal(3, player.multiply_score);
        StepUntil(() => player.is_awesome);
        // Reaching awesome parks the counter at -100 with 26 balls in flight.
        Assert.Equal(-100, player.counterOfScore);
        Assert.Equal(26, InFlight);
        Do("pass");
        // 26 balls times per-ball score 5 times multiplier 3 gives 390.
        Assert.Equal(26 * 5 * 3, GameManager.instance.current_score);
        Input.SetMouseButton(false);
        // One frame after release is enough for the multiplier, counter and all three praise flags
        // to reset.
        Program.Frames(1);
        Assert.Equal(1, player.multiply_score);
        Assert.Equal(0, player.counterOfScore);
        Assert.False(player.is_fantastic || player.is_amazing || player.is_awesome);
    }

    [Fact]
    public void ANearMissDoublesABallAndOnlyAHigherScoreIsANewBest()
    {
        // With a stored best of 12, a near miss scoring 10 stays below it, so no best, leaderboard
        // entry or popup is expected.
        Prefs.highScore = 12;
        Prefs.isPlayingFirstTime = 1;
        Local.bestScores.Clear();
        Launch();
        Play();
        Do("near");
        Assert.Equal(10, GameManager.instance.current_score);
        Assert.Equal(12, Prefs.highScore);
        Assert.Empty(Local.bestScores);
        Assert.False(Shown("GamePlayScreenshotPopup"));
        // The score rises to 15, above 12, so the best is saved and sent under the leaderboard id.
        // The popup shows and exactly one high-score PNG is written.
        Do("tap", "pass");
        Assert.Equal(15, Prefs.highScore);
        Assert.Equal(15, Local.bestScores[LeaderboardHandler.leaderboardID]);
        Assert.True(Shown("GamePlayScreenshotPopup"));
        Assert.Single(Directory.GetFiles(folder, "*_HighScore*.png"));
    }

    [Fact]
    public void EachStateShowsExactlyItsCanvas()
    {
        Launch();
        // Names are in enum order, so (int)state indexes its own canvas; a new state needs an
        // entry here.
        string[] canvases = { "MainMenuCanvas", "GameplayCanvas", "LevelCompleteCanvas", "GameOverCanvas", "ReviveCanvas", "ShopCanvas" };
        foreach (GameStates state in Enum.GetValues(typeof(GameStates)))
        {
            UIManager.instance.UpdateGameStateUI(state);
            Assert.Equal(new[] { canvases[(int)state] }, canvases.Where(Shown));
        }
    }

    [Fact]
    public void CoinPathsAreSampledFromEndToEndAndMapClamps()
    {
        Vector3[] points = { new Vector3(0f, 0f, 0f), new Vector3(1f, 2f, 0f), new Vector3(4f, 0f, 0f) };
        // Three points at smoothness 10 give 30 samples, whose first and last equal the end
        // points.
        Vector3[] curve = Curver.MakeSmoothCurve(points, 10);
        Assert.Equal(30, curve.Length);
        Assert.Equal(points[0], curve[0]);
        Assert.Equal(points[2], curve[29]);
        Assert.Equal(3, Curver.MakeSmoothCurve(points, 0.2f).Length);
        // 1 within 0..2 maps to 15 within 10..20; 1.3 and -0.5 over 0..1 clamp to 20 and 0.
        Assert.Equal(15f, CoinCollectionAnimation.Map(0f, 2f, 10f, 20f, 1f));
        Assert.Equal(20f, CoinCollectionAnimation.Map(0f, 1f, 0f, 20f, 1.3f));
        Assert.Equal(0f, CoinCollectionAnimation.Map(0f, 1f, 0f, 20f, -0.5f));
    }

    [Fact]
    public void BackgroundsAndColoursWrapAtTheEndOfTheirLists()
    {
        // With counter 9, the current image is background4 and the next wraps to background0.
        Prefs.counterOfCheckPoint = 9;
        Launch();
        Image next = Levels.instance.nextCheckPointImageObj.GetComponent<Image>();
        Assert.Equal("background4", Levels.instance.currentCheckPointImageObj.GetComponent<Image>().sprite.name);
        Assert.Equal("background0", next.sprite.name);
        Play();
        Assert.Equal(Levels.instance.color_of_obstacle_list[4], Levels.instance.outerCircle.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color32(79, 53, 192, 102), (Color32)UIManager.instance.game_play_remaining_snakeball_text.color);
        // The sprite is cleared so the later check proves the coroutine set it again, ending fully
        // transparent.
        next.sprite = null;
        Levels.instance.StartCoroutine(Levels.instance.changeBackGroundAfterCheckPoint(4));
        Do("wait 4.1");
        Assert.Equal("background0", next.sprite.name);
        Assert.Equal(0, ((Color32)next.color).a);
    }

    [Fact]
    public void TheVibratorIsChosenPerPlatform()
    {
        // On Linux no vibrator is created. On iPhone one is created before the native call throws.
        Application.platform = RuntimePlatform.LinuxPlayer;
        HapticFeedback.Generate(UIFeedbackType.ImpactHeavy);
        Assert.Null(HapticFeedback.vibrator);
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Throws<DllNotFoundException>(() => HapticFeedback.Generate(UIFeedbackType.ImpactLight));
        Assert.IsType<IPhoneVibrator>(HapticFeedback.vibrator);
        // Cleared so the Android check sees a newly chosen vibrator. Heavy and light then print 10
        // ms at amplitudes 255 and 160.
        HapticFeedback.vibrator = null;
        Application.platform = RuntimePlatform.Android;
        HapticFeedback.Generate(UIFeedbackType.ImpactHeavy);
        HapticFeedback.Generate(UIFeedbackType.ImpactLight);
        Assert.IsType<IAndroidVibrator>(HapticFeedback.vibrator);
        Assert.Contains("vibrate 10 ms at amplitude 255", Printed);
        Assert.Contains("vibrate 10 ms at amplitude 160", Printed);
    }

    [Fact]
    public void ALevelStartClearsTheSavedScreenshotsOnly()
    {
        Launch();
        // Only the PNG is expected to be removed at level start; the JPEG must remain.
        File.WriteAllText(Path.Combine(folder, "old.png"), "");
        File.WriteAllText(Path.Combine(folder, "Demo0.jpeg"), "");
        Play();
        Assert.False(File.Exists(Path.Combine(folder, "old.png")));
        Assert.True(File.Exists(Path.Combine(folder, "Demo0.jpeg")));
    }

    [Fact]
    public void ClosingTheReviveScreenEndsTheGame()
    {
        Launch();
        Play();
        // Closing revive after a hit must show game over, with best text BEST: 0 and life 2.
        Do("hit", "wait 2", "click UIManager.ClcikOnReviveCloseButton");
        Assert.True(Shown("GameOverCanvas"));
        Assert.Equal("BEST: 0", UIManager.instance.HighScore_text.text);
        Assert.Equal(2, Prefs.currentLife);
    }

    [Fact]
    public void TheFirstNextPatternIsPlacedUpAndToTheLeft()
    {
        Launch();
        // Size 6 is set before Play; the expected camera offset of 3 is half of it.
        Camera.main.orthographicSize = 6f;
        Play();
        LevelCreationManager creation = LevelCreationManager.instance;
        Transform current = creation.level_list[0].transform;
        Transform next = creation.level_list[1].transform;
        // Direction 2 places the second pattern up and left of the first. Its up vector points
        // from the first toward it and matches targetDir to four decimals.
        Assert.Equal(2, creation.direction_of_level);
        Assert.True(next.position.x < current.position.x && next.position.y > current.position.y);
        Assert.Equal(creation.targetDir.x, next.up.x, 4);
        Assert.Equal((next.position - current.position).normalized.x, next.up.x, 4);
        Assert.Equal(3f, creation.camOffset, 4);
    }
}
