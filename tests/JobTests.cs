/*
 * Each test drives one launch of the game the way a player would: it may preset saved values
 * through Prefs, calls Launch, then feeds action strings through Do and the GameTest helpers. It
 * checks the result in visible objects, UI texts, Prefs, and the lines the device stubs printed.
 * Some tests also read state the stubs keep in static fields, such as Local.bestScores,
 * FB.loggedEvents and Engine.quit. The action strings "pass", "hit", "offline" and "click
 * Type.Method arg" carry the whole scenario, so the order of the strings within each Do call is
 * the order of play.
 */
using System.IO;
using System.Linq;
using Facebook;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job the game offers, played as a person would.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void LaunchOpensTheMainMenuAsSaved()
    {
        // These values are saved before Launch, so the menu must reflect them: two checkpoints
        // passed give the revive text "2" and backgrounds 2 and 3.
        Prefs.soundStatus = 1;
        Prefs.hideAds = 1;
        Prefs.counterOfCheckPoint = 2;
        Prefs.launchCounter = 4;
        Launch();
        Assert.True(Shown("MainMenuCanvas"));
        Assert.False(Shown("GameplayCanvas"));
        Assert.Equal("2", UIManager.instance.ReviveLifeText.text);
        Assert.Equal("1", UIManager.instance.SubLevel_text.text);
        Assert.True(Shown("SoundOnIcon") && Shown("VibrationOffIcon"));
        Assert.False(Shown("SoundOffIcon") || Shown("NoAdsButton"));
        Assert.Equal("background2", GameManager.instance.BackGroundImage.GetComponent<Image>().sprite.name);
        Assert.Equal("background3", GameManager.instance.NextCheckPointBackGroundImage.GetComponent<Image>().sprite.name);
        // The preset counter of 4 becomes 5, so one launch adds exactly one.
        Assert.Equal(5, Prefs.launchCounter);
    }

    [Fact]
    public void PlayBuildsTheLevelAndFiresTheHead()
    {
        Launch();
        Play();
        Assert.True(UIManager.instance.mainMenuSnake.transform.localPosition.y > 900f);
        Assert.Equal(2, LevelCreationManager.instance.level_list.Count);
        // A fresh level gives the snake 30 balls, and only the head is in flight right after Play.
        Assert.Equal(30, PlayerManager.instance.snake_player_ball_list.Count);
        Assert.Equal(1, InFlight);
        Assert.True(CurrentPattern.outerRing.activeInHierarchy && CurrentPattern.innerRing.activeInHierarchy);
        Assert.Equal("Hold To Shoot", GameObject.Find("HoldToShootText").GetComponent<Text>().text);
    }

    [Fact]
    public void HoldingShootsAStreakThatEarnsCoins()
    {
        Prefs.soundStatus = 1;
        Prefs.vibrationStatus = 1;
        Launch();
        Play();
        Do("hold 3");
        // Three seconds of holding is enough to fire all 30 balls, and that streak is worth 10
        // coins.
        Assert.Equal(30, InFlight);
        Assert.Equal(10, Prefs.currentCoins);
        Assert.Equal("10", UIManager.instance.CoinText.text);
        foreach (string sound in new[] { "fantastic", "amazing", "awesome", "ballshoot (pitch 1.025", "ballshoot (pitch 1.1" })
        {
            Assert.Contains("sound " + sound, Printed);
        }
        Assert.Equal(10, CoinObjects.instance.transform.childCount);
        // Half a second lets every flying coin object arrive and be removed, each one printing one
        // coinCollect sound.
        Do("wait 0.5");
        Assert.Equal(0, CoinObjects.instance.transform.childCount);
        // Splitting on a phrase and subtracting one counts its occurrences: "a x a" split on "a"
        // gives three parts, so two sounds.
        Assert.Equal(10, Printed.Split("sound coinCollect").Length - 1);
        Assert.Equal(28, Printed.Split("vibrate 10 ms at amplitude 210").Length - 1);
    }

    [Fact]
    public void APassedBallScores()
    {
        // The leaderboard's best scores live in a static dictionary that outlives each test, so it
        // is cleared before the score is checked.
        Local.bestScores.Clear();
        Launch();
        Play();
        Do("hold 0.5");
        int balls = InFlight;
        Do("pass");
        // Each passed ball scores 5 and leaves the snake: with 4 balls in flight, the text reads
        // "26" and the score, high score and board best are all 20.
        Assert.Equal((30 - balls).ToString(), UIManager.instance.game_play_remaining_snakeball_text.text);
        Assert.Equal(5 * balls, GameManager.instance.current_score);
        Assert.Equal((5 * balls).ToString(), UIManager.instance.Score_text.text);
        Assert.Equal(5 * balls, Prefs.highScore);
        Assert.Equal(5 * balls, Local.bestScores[LeaderboardHandler.leaderboardID]);
    }

    [Fact]
    public void AClearedSubLevelTravelsToTheNextPattern()
    {
        Launch();
        Play();
        // The second level is taken before the sub-level is cleared, so Assert.Same can show that
        // it moved to the front of the list.
        GameObject next = LevelCreationManager.instance.level_list[1];
        PlayerManager firstSnake = PlayerManager.instance;
        Do("hold 3", "pass");
        // The sub-level label is blank while the player travels to the next pattern.
        Assert.Equal("", UIManager.instance.SubLevel_text.text);
        Assert.True(Levels.instance.mainCircle.transform.localScale.x > 1f);
        Do("wait 4");
        Assert.Same(next, LevelCreationManager.instance.level_list[0]);
        Assert.Equal(2, GameObject.Find("WorldLevelPatterns").transform.childCount);
        Assert.NotSame(firstSnake, PlayerManager.instance);
        // The new snake holds 29 balls, one fewer than the first level's 30.
        Assert.Equal(29, PlayerManager.instance.parentGameObjectOfSnake.childCount);
        Assert.Equal(2, LevelManager.instance.current_sub_level);
        Assert.True(UIManager.instance.SubLevel1FillImage.enabled);
        Assert.NotEqual(-1.5f, Camera.main.transform.position.y);
    }

    [Fact]
    public void TheThirdSubLevelIsACheckpoint()
    {
        Launch();
        Play();
        // Three cleared sub-levels finish level 1, which raises Prefs.currentLevel to 2 and opens
        // the cleared panel.
        ClearSubLevel();
        ClearSubLevel();
        ClearSubLevel();
        Assert.Equal(2, Prefs.currentLevel);
        Assert.True(Shown("LevelClearedPanel"));
        Assert.Equal("LEVEL 1\nCLEARED", UIManager.instance.LevelClearedText.text);
        Assert.Equal(GameManager.instance.current_score.ToString(), UIManager.instance.LevelClearedCurrentScoretext.text);
        Assert.Equal("BEST : " + Prefs.highScore, UIManager.instance.LevelClearedBestScoretext.text);
        Assert.True(UIManager.instance.nextlevelButton.GetComponent<Button>().interactable);
        // No ball flies while the cleared panel is up; Next and one second of waiting bring the
        // head back.
        Assert.Equal(0, InFlight);
        Do("click UIManager.clickOnCheckpointNextButton", "wait 1");
        Assert.False(Shown("LevelClearedPanel"));
        Assert.Equal(1, InFlight);
        Assert.Equal("background1", Levels.instance.currentCheckPointImageObj.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ARingHitOfflineEndsTheGame()
    {
        Launch();
        Play();
        // "offline" comes before the hit so that the hit goes straight to game over; compare the
        // revive test, which hits while online.
        Do("pass", "offline", "hold 0.3", "hit");
        Assert.True(Shown("RedLayer") && Shown("BallParticles(Clone)"));
        Do("wait 2");
        Assert.True(Shown("GameOverCanvas"));
        Assert.Equal("5", UIManager.instance.currentScore_text.text);
        Assert.Equal("BEST: 5", UIManager.instance.HighScore_text.text);
        // Exactly one game-over screenshot is written, and its file name holds no ':', a character
        // some file systems reject in names.
        Assert.DoesNotContain(':', Path.GetFileName(Assert.Single(Directory.GetFiles(folder, "*_GameOver*.png"))));
        // The three game-over events are the last ones logged, in this order, since the list keeps
        // events from earlier tests too.
        Assert.Equal(new[] { "GameScore", "GameCurrentLevel", "GameHighScore" }, FB.loggedEvents.Skip(FB.loggedEvents.Count - 3).Select(e => e.Key));
    }

    [Fact]
    public void TheHeartButtonRevivesTheLevel()
    {
        Launch();
        Play();
        // Online, a ring hit followed by two seconds of waiting offers the revive screen instead
        // of game over.
        Do("hit", "wait 2");
        Assert.True(Shown("ReviveCanvas"));
        Do("click UIManager.ClickOnHeartButton");
        Assert.Equal(1, Prefs.currentLife);
        // The ad stub reports every video as finished at once, so the revive needs no further wait
        // for the ad.
        Assert.Contains("rewarded video", Printed);
        Do("wait 2");
        Assert.True(Shown("GameplayCanvas"));
        Assert.Equal(1, InFlight);
        Assert.Equal(30, PlayerManager.instance.snake_player_ball_list.Count);
    }

    [Fact]
    public void AfterGameOverThePlayerReplaysSharesOrReturns()
    {
        Launch();
        Play();
        Do("pass", "offline", "hold 0.3", "hit", "wait 2", "click NativeSharing.Share true");
        // The pattern ends at the line break, so it only matches when the shared screenshot
        // exists; the stub appends "(does not exist)" otherwise.
        Assert.Matches("share file .*_GameOver.*png\n", Printed);
        Do("click UIManager.TapToReplay", "wait 1.5");
        Assert.Equal(0, GameManager.instance.current_score);
        Assert.Equal(1, LevelManager.instance.current_sub_level);
        Assert.Equal(1, InFlight);
        UIManager menu = UIManager.instance;
        Do("click UIManager.MainMenu");
        // MainMenu reloads the scene, so UIManager.instance is a new object afterwards.
        Assert.NotSame(menu, UIManager.instance);
        Assert.True(Shown("MainMenuCanvas"));
    }

    [Fact]
    public void TheShopSellsAndSelectsPatterns()
    {
        Prefs.currentCoins = 250;
        Launch();
        Do("click UIManager.clickOnShop");
        Assert.Equal("250", UIManager.instance.shopCoinValue.text);
        Do("click UIManager.clickOnpattern3Buy");
        // 250 coins minus the price leaves 50, so pattern 3 costs 200.
        Assert.Equal(50, Prefs.currentCoins);
        Assert.True(Shown("SelectPattern3Button") && !Shown("BuyPattern3Button"));
        Do("click UIManager.clickOnpattern2Buy");
        // The 50 coins left are not enough for pattern 2, so the player sees a panel and pattern 2
        // stays unbought.
        Assert.True(Shown("NotEnoughCoinsPanel"));
        Assert.Equal(0, Prefs.buyPattern2);
        Do("click UIManager.clickOnBlackBackGroundOkButton", "click UIManager.clickOnpattern3Select");
        Assert.False(Shown("NotEnoughCoinsPanel"));
        Assert.Equal(3, Prefs.currentPattern);
        Do("click UIManager.ClickOnBuyCoinsButton");
        Assert.True(Shown("CoinShopPanel") && !Shown("SnakePatternPanel"));
        Do("click UIManager.clickOnBackButton");
        Assert.True(Shown("MainMenuCanvas"));
        Play();
        Assert.Equal("pattern3", PlayerManager.instance.snake_player_ball_list[1].transform.GetChild(3).GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void SoundAndVibrationAreSwitchedAndSaved()
    {
        Launch();
        // The "Off" handlers are the ones that turn sound and vibration on: music starts, and the
        // next launch shows the "On" icons.
        Do("click UIManager.clickOnSoundOff", "click UIManager.clickOnVibrationOff");
        Assert.True(UIManager.instance.backgroundAudioSource.isPlaying);
        Launch();
        Assert.True(Shown("SoundOnIcon") && Shown("VibrationOnIcon"));
        Play();
        Do("hold 0.2");
        Assert.Contains("sound ballshoot", Printed);
        Assert.Contains("vibrate 10 ms", Printed);
        Do("click UIManager.clickOnSoundOn", "click UIManager.clickOnVibrationOn");
        Assert.False(UIManager.instance.backgroundAudioSource.isPlaying);
        // Only output printed after this point is searched, so the earlier sounds and vibrations
        // don't count.
        int printed = Printed.Length;
        Do("hold 0.2");
        Assert.DoesNotContain("sound", Printed.Substring(printed));
        Assert.DoesNotContain("vibrate", Printed.Substring(printed));
        // Both switches were turned off, so the saved statuses sum to 0.
        Assert.Equal(0, Prefs.soundStatus + Prefs.vibrationStatus);
    }

    [Fact]
    public void TheSecondLaunchAsksForARating()
    {
        Prefs.launchCounter = 1;
        Launch();
        // A counter preset to 1 makes this the second launch; the rating prompt must appear
        // between 0.9 and 1.1 seconds after launch.
        Do("wait 0.9");
        Assert.False(Shown("RateUsCanvas"));
        Do("wait 0.2");
        Assert.True(Shown("RateUsCanvas"));
        Do("click UIManager.clickOnRateUsLaterButton");
        Assert.False(Shown("RateUsCanvas"));
        // After "Later" the prompt comes back on a later launch; after "Yes" opens the store page
        // it no longer does.
        Prefs.launchCounter = 1;
        Launch();
        Do("wait 1.1", "click UIManager.clickOnRateUsYesButton");
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Printed);
        Assert.False(Shown("RateUsCanvas"));
        Prefs.launchCounter = 1;
        Launch();
        Do("wait 1.1");
        Assert.False(Shown("RateUsCanvas"));
    }

    [Fact]
    public void KeysCaptureScreensAndQuit()
    {
        Launch();
        Do("key c");
        // The C key writes three screenshots named Demo0 to Demo2 into the data folder.
        Assert.Equal(new[] { "Demo0.jpeg", "Demo1.jpeg", "Demo2.jpeg" }, Directory.GetFiles(folder, "Demo*").Select(Path.GetFileName).OrderBy(n => n));
        Do("key escape");
        // Escape quits the game, which sets Engine.quit and, on the way out, schedules one
        // reminder.
        Assert.True(Engine.quit);
        Assert.Equal(1, UniLocalNotificationSample.instance.pending);
        Assert.Contains("notification scheduled", Printed);
    }

    [Fact]
    public void TheDecorationMoves()
    {
        Launch();
        Transform logo = GameObject.Find("LogoCircle").transform;
        Transform line = MoveLines.instance.lines_list[1].transform;
        // Twenty frames are enough for the logo to turn and the menu lines to move away from 0.
        Do("frames 20");
        Assert.NotEqual(0f, logo.localEulerAngles.z);
        Assert.NotEqual(0f, line.localPosition.y);
        Play();
        Transform ring = CurrentPattern.outerRing.transform;
        float angle = ring.localEulerAngles.z;
        Do("frames 10");
        Assert.NotEqual(angle, ring.localEulerAngles.z);
    }

    [Fact]
    public void TheLivesIconFollowsTheLifeCount()
    {
        Launch();
        LifeManager life = LifeManager.instance;
        Do("click LifeManager.setLifeButtonPos 2");
        // The icon's x must match viewport x 0.91 of the UI camera to three decimal places.
        Assert.Equal(life.camUI.ViewportToWorldPoint(new Vector3(0.91f, 0.035f, 0f)).x, life.LifeGameObjectSingleplayer.transform.position.x, 3);
        life.total_life_of_player = 2;
        Do("click LifeManager.reduceLife");
        Assert.Equal("1", life.Life_text_single_player.text);
        life.total_life_of_player = 1;
        Do("click LifeManager.reduceLife");
        // Losing the last life dims the icon to half alpha; resetLife restores the count to "2"
        // and makes the child image fully opaque.
        Assert.Equal(0.5f, life.LifeGameObjectSingleplayer.GetComponent<Image>().color.a);
        Do("click LifeManager.resetLife");
        Assert.Equal("2", life.Life_text_single_player.text);
        Assert.Equal(1f, life.LifeGameObjectSingleplayer.transform.GetChild(0).GetComponent<Image>().color.a);
    }

    [Fact]
    public void AScreenshotIsSharedWithText()
    {
        Launch();
        // The capture is written at the end of a frame, so the wait lets the screenshot exist
        // before its path is checked.
        Do("click NativeSharing.ShareScreenshotWithText Beat my score", "wait 0.2");
        string path = Path.Combine(folder, NativeSharing.instance.ScreenshotName);
        Assert.True(File.Exists(path));
        Assert.Contains("share file " + path + "\n", Printed);
        Assert.Contains("share text Beat my score", Printed);
    }
}
