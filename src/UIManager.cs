/*
 * Drives the game's UI as a scene-wide singleton. It shows one canvas per GameStates value, syncs
 * sound, vibration and no-ads widgets from Prefs at Awake, and fills score, level and sub-level
 * displays from GameManager and LevelManager. Its coroutines animate the main-menu snake, the
 * screenshot popup and short-lived phrase prefabs. Shop handlers buy patterns with coins stored in
 * Prefs and mark the chosen pattern. Button handlers hand control back to GameManager,
 * PlayerManager or RewardAdsHandler once the UI state is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    public static UIManager instance;
    [SerializeField]
    GameObject[] UICanvas;
    [Space(10)]
    [Header("Texts")]
    public Text game_play_remaining_snakeball_text;

    public Transform snake_ball_text;
    public Text Level_text;
    public Text Score_text;
    public Text HoldToShhot_text;
    public Text SubLevel_text;

    public Text CoinText;
    public Text currentScore_text;
    public Text HighScore_text;

    [Space(10)]
    [Header("Sounds/Vibration")]
    public GameObject soundOnImage;
    public GameObject soundOffImage;
    public GameObject vibrationOnImage;
    public GameObject vibrationOffImage;

    [Space(10)]
    [Header("SubLevelsImage")]
    public Image SubLevel1FillImage;
    public Image Sublevel2FillImage;
    public Image SubLevel3FillImage;

    [Space(10)]
    [Header("PharsesPrefabs")]
    public GameObject parentOfText;
    public GameObject fantastic_prefab;
    public GameObject amazing_prefab;
    public GameObject awesome_prefab;
    public GameObject nearMiss_prefab;

    public GameObject levelComplete_prefab;

    [Space(10)]
    [Header("ScreenShotPopUps")]
    public GameObject GamePlayScreenShotPopup;
    public GameObject GameOverScreenShotPopup;


    [Space(10)]
    [Header("SelectButtonsFromShop")]
    public GameObject selectButton0;
    public GameObject selectButton1;
    public GameObject selectButton2;
    public GameObject selectButton3;
    public GameObject selectButton4;
    public GameObject selectButton5;


    [Space(10)]
    [Header("BuyButtonsFromShop")]
    public GameObject BuyButton1;
    public GameObject BuyButton2;
    public GameObject BuyButton3;
    public GameObject BuyButton4;
    public GameObject BuyButton5;

    [Space(10)]
    [Header("shopItems")]
    public Sprite selected;
    public Sprite select;
    public GameObject shopBlackBackground;
    public Text shopCoinValue;
    public GameObject SnakePatternPanel;
    public GameObject CoinShopPanel;
    public GameObject BuyCoinsButton;


    [Space(10)]
    [Header("mainMenuItems")]
    public GameObject mainMenuSnake;
    public GameObject mainMenuLogoImage;
    public GameObject mainMenuPlayButton;
    public GameObject mainMenuFooterButton;
    public GameObject NoAdsButton;

    [Space(10)]
    [Header("LevelClearedTexts")]
    public GameObject SaveCheckPointBackgroud;
    public Text LevelClearedText;
    public Text LevelClearedCurrentScoretext;
    public Text LevelClearedBestScoretext;
    public GameObject nextlevelButton;

    public AudioSource backgroundAudioSource;

    public Camera UICam;

    public Text ReviveLifeText;
    public GameObject RevivePanel;

    public GameObject RateUsCanvas;

    /// <summary>
    /// The first instance to wake claims the singleton slot, and later ones leave it unchanged.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        print("soundStatus..."+Prefs.soundStatus);
        print("vibration status..."+Prefs.vibrationStatus);
        // A hideAds value other than 0 or 1 leaves the no-ads button as it is in the scene.
        if (Prefs.hideAds.Equals(0))
        {
            NoAdsButton.SetActive(true);
        }
        else if (Prefs.hideAds.Equals(1))
        {
            NoAdsButton.SetActive(false);
        }

        // A soundStatus of 1 means on; any other value is treated as off and pauses the music.
        if (Prefs.soundStatus.Equals(1))
        {
            soundOnImage.SetActive(true);
            soundOffImage.SetActive(false);
            backgroundAudioSource.Play();
        }
        else
        {
            soundOffImage.SetActive(true);
            soundOnImage.SetActive(false);
            backgroundAudioSource.Pause();
        }
        if (Prefs.vibrationStatus.Equals(1))
        {
            vibrationOnImage.SetActive(true);
            vibrationOffImage.SetActive(false);
        }
        else
        {
            vibrationOffImage.SetActive(true);
            vibrationOnImage.SetActive(false);
        }
        
    }

    /// <summary>
    /// Hides every canvas and then shows only the one for gameState. An enum value with no matching
    /// array slot throws IndexOutOfRangeException.
    /// </summary>
    public void UpdateGameStateUI(GameStates gameState)
    {
        for (int i = 0, length = UICanvas.Length; i < length; i++)
        {
            UICanvas[i].SetActive(false);
        }

        UICanvas[(int)gameState].SetActive(true);
    }

    public void TapToPlay()
    {
        
        StartCoroutine(TapToPlayIenum());
    }

    /// <summary>
    /// Waits for the snake slide-out to finish before starting gameplay, so play never begins while
    /// the menu is still animating.
    /// </summary>
    public IEnumerator TapToPlayIenum()
    {

        AudioManager.instance.PlaySound(Sounds.buttonClick);
        yield return StartCoroutine(moveSnakeOnMainMenu());
        StartCoroutine(GameManager.instance.startGamePlay());
    }

    /// <summary>
    /// Shows the rate-us canvas after a fixed one-second delay.
    /// </summary>
    public IEnumerator OpenRateUsPopUp()
    {
        yield return new WaitForSeconds(1.0f);
        print("in rate us popup");
        RateUsCanvas.SetActive(true);
    }

    /// <summary>
    /// Opens the game's store page, records rateUs as 1 and closes the popup.
    /// </summary>
    public void clickOnRateUsYesButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenmelia.snakeballzgame");
        Prefs.rateUs = 1;
        RateUsCanvas.SetActive(false);
    }
    /// <summary>
    /// Records rateUs as 0 and closes the popup without opening anything.
    /// </summary>
    public void clickOnRateUsLaterButton()
    {
        Prefs.rateUs = 0;
        RateUsCanvas.SetActive(false);
    }

    public void UpdateGameDataOnSaveCheckpoint()
    {
        SaveCheckPointBackgroud.SetActive(true);
        // Shows currentLevel minus one; for example, a stored level of 5 reads "LEVEL 4 CLEARED".
        LevelClearedText.text = "LEVEL " + (Prefs.currentLevel-1) + "\nCLEARED";
        LevelClearedCurrentScoretext.text = GameManager.instance.current_score.ToString();
        LevelClearedBestScoretext.text = "BEST : " + Prefs.highScore;
    }


    /// <summary>
    /// Declines the revive and runs GameManager's game-over coroutine.
    /// </summary>
    public void ClcikOnReviveCloseButton()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        StartCoroutine(GameManager.instance.GameOverIenum());
    }

    /// <summary>
    /// Spends one life from Prefs before the rewarded ad is shown, and the label shows the new
    /// count. For example, 3 lives become 2.
    /// </summary>
    public void ClickOnHeartButton()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        Prefs.currentLife--;
        ReviveLifeText.text = Prefs.currentLife.ToString();
        print("clickOnHeartButton");
        RewardAdsHandler.Instance.ShowRewardedAd();
    }

    /// <summary>
    /// Waits half a second, then restarts gameplay and resumes the music only if sound is on.
    /// </summary>
    public IEnumerator waitForStartlevelAfterHitLifeButton()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(GameManager.instance.startGamePlay());
        if (Prefs.soundStatus.Equals(1))
        {
            backgroundAudioSource.Play();
        }
    }

    public void clickOnCheckpointNextButton()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        SaveCheckPointBackgroud.SetActive(false);
        StartCoroutine(PlayerManager.instance.headGoesFirst());
        // Makes the next-level button non-interactable, so a second tap cannot start another
        // headGoesFirst coroutine.
        nextlevelButton.GetComponent<Button>().interactable = false;
        
    }

    /// <summary>
    /// Hides the menu chrome, then slides the snake from local y 100 to 1000. Time grows by
    /// deltaTime times 4.5, so the slide takes about 0.22 s. The loop stops before t reaches 1, so
    /// the final position stops just short of 1000.
    /// </summary>
    public IEnumerator moveSnakeOnMainMenu()
    {
        mainMenuLogoImage.SetActive(false);
        mainMenuPlayButton.SetActive(false);
        mainMenuFooterButton.SetActive(false);
        Vector3 startpos = new Vector3(0,100,0);
        Vector3 endpos = new Vector3(0,1000,0);

        float time = 0.0f;
        while (time < 1.0f)
        {
            mainMenuSnake.transform.localPosition = Vector3.Lerp(startpos, endpos, time);
            time += Time.deltaTime*4.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Switches to the shop state and swaps Buy for Select on every pattern whose buy flag is 1. It
    /// then marks only the current pattern's button with the selected sprite and does not reset the
    /// other buttons.
    /// </summary>
    public void clickOnShop()
    {
            AudioManager.instance.PlaySound(Sounds.buttonClick);
            GameManager.instance.gameState = GameStates.shop;
            UpdateGameStateUI(GameManager.instance.gameState);
            shopCoinValue.text = Prefs.currentCoins.ToString();
            if (Prefs.buyPattern1.Equals(1))
            {
                BuyButton1.SetActive(false);
                selectButton1.SetActive(true);
            }
            if (Prefs.buyPattern2.Equals(1))
            {
                BuyButton2.SetActive(false);
                selectButton2.SetActive(true);
            }
            if (Prefs.buyPattern3.Equals(1))
            {
                BuyButton3.SetActive(false);
                selectButton3.SetActive(true);
            }
            if (Prefs.buyPattern4.Equals(1))
            {
                BuyButton4.SetActive(false);
                selectButton4.SetActive(true);
            }
            if (Prefs.buyPattern5.Equals(1))
            {
                BuyButton5.SetActive(false);
                selectButton5.SetActive(true);
            }


            // Pattern indices 0 to 5 map to selectButton0 to selectButton5; any other value only
            // logs.
            if (Prefs.currentPattern.Equals(0))
            {
                selectButton0.GetComponent<Image>().sprite = selected;

            }
            else if (Prefs.currentPattern.Equals(1))
            {
                selectButton1.GetComponent<Image>().sprite = selected;

            }
            else if (Prefs.currentPattern.Equals(2))
            {
                selectButton2.GetComponent<Image>().sprite = selected;

            }
            else if (Prefs.currentPattern.Equals(3))
            {
                selectButton3.GetComponent<Image>().sprite = selected;

            }
            else if (Prefs.currentPattern.Equals(4))
            {
                selectButton4.GetComponent<Image>().sprite = selected;

            }
            else if (Prefs.currentPattern.Equals(5))
            {
                selectButton5.GetComponent<Image>().sprite = selected;

            }
            else
            {
                print("pattern0 selected");
            }
        
    }

    /// <summary>
    /// Resumes the music if sound is on, lets GameManager replay, and then hides the game-over
    /// screenshot popup.
    /// </summary>
    public void TapToReplay()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        if (Prefs.soundStatus.Equals(1))
        {
            backgroundAudioSource.Play();
        }
        GameManager.instance.Replay();
        GameOverScreenShotPopup.SetActive(false);
    }

    /// <summary>
    /// Reloading GameScene rebuilds the scene, which returns the player to the main menu state it
    /// starts in.
    /// </summary>
    public void MainMenu()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        if (Prefs.soundStatus.Equals(1))
        {
            backgroundAudioSource.Play();
        }
        SceneManager.LoadScene("GameScene");
    }

    public void clickOnBlackBackGroundOkButton()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        shopBlackBackground.SetActive(false);
    }

    /// <summary>
    /// Shows the total ball count for the current level from LevelManager.
    /// </summary>
    public void UpdateGamePlayScoreTextUI()
    {
        game_play_remaining_snakeball_text.text = LevelManager.instance.total_ball_of_perticular_level.ToString();
    }

    public void UpdateGamePlayLevelTextUI()
    {
        SubLevel_text.text = LevelManager.instance.current_level.ToString();
    }
    /// <summary>
    /// After a quarter second, eases the popup toward a viewport point at (3.5, 3.5), which lies
    /// beyond the top-right edge of the screen, 10 units in front of the camera. Lerp runs from the
    /// current position with a growing t, so each frame closes part of the remaining gap. With the
    /// 0.25 factor, t reaches 2 after about 8 s; Lerp clamps t above 1 to the end point. The popup
    /// is then hidden and put back at local (0, 0, -10) for its next use.
    /// </summary>
    public IEnumerator MoveScreenShotOnGamePlay()
    {

        float time = 0f;
        yield return new WaitForSeconds(0.25f);
        Vector3 end_pos_of_screenShot = Camera.main.ViewportToWorldPoint(new Vector3(3.5f, 3.5f, 10f));
        while (time < 2f)
        {
            GamePlayScreenShotPopup.transform.position = Vector3.Lerp(GamePlayScreenShotPopup.transform.position, end_pos_of_screenShot, time);

            time += Time.deltaTime * 0.25f;

            yield return null;
        }

        GamePlayScreenShotPopup.SetActive(false);
        GamePlayScreenShotPopup.transform.localPosition = new Vector3(0, 0, -10);

        yield return null;
    }

    /// <summary>
    /// Spawns the phrase under parentOfText and schedules its destruction after 1 s. The coroutine
    /// itself finishes after one frame.
    /// </summary>
    public IEnumerator moveFantasticText()
    {
        GameObject fantastic_obj = Instantiate(fantastic_prefab, parentOfText.transform);
        Destroy(fantastic_obj, 1);

        yield return null;
    }

    /// <summary>
    /// Waits 1 s, then shows the level-complete phrase for 2 s.
    /// </summary>
    public IEnumerator moveLevelCompleteText()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject levelcomplete_obj = Instantiate(levelComplete_prefab,parentOfText.transform);
        Destroy(levelcomplete_obj, 2.0f);
        yield return null;
    }

    public IEnumerator moveAmazingText()
    {
        GameObject amazing_obj = Instantiate(amazing_prefab, parentOfText.transform);
        Destroy(amazing_obj, 1);
        yield return null;
    }

    public IEnumerator moveAwesomeText()
    {
        GameObject awesome_obj = Instantiate(awesome_prefab, parentOfText.transform);
        Destroy(awesome_obj, 1);

        yield return null;
    }

    public IEnumerator moveNearlyMissText()
    {
        GameObject nearMiss_obj = Instantiate(nearMiss_prefab, parentOfText.transform);
        Destroy(nearMiss_obj, 1);

        yield return null;
    }

    /// <summary>
    /// Blanks the level label so that no number shows.
    /// </summary>
    public void nullLevelTextUI()
    {
        SubLevel_text.text = string.Empty;
    }

    /// <summary>
    /// Refreshes both the remaining-ball count and the current score; UpdateGamePlayScoreTextUI
    /// refreshes only the ball count.
    /// </summary>
    public void UpdateGamePlayData()
    {
        game_play_remaining_snakeball_text.text = LevelManager.instance.total_ball_of_perticular_level.ToString();
        Score_text.text = GameManager.instance.current_score.ToString();
    }

    public void UpdateGameOverData()
    {
        print("GameManager.instance.current_score.." + GameManager.instance.current_score);
        print("Prefs.highScore.ToString().." + Prefs.highScore.ToString());
        currentScore_text.text = GameManager.instance.current_score.ToString();
        HighScore_text.text = "BEST: " + Prefs.highScore.ToString();
    }
    /// <summary>
    /// Turns sound off: it stores 0, shows the off icon and pauses the music. clickOnSoundOff below
    /// does the reverse with 1.
    /// </summary>
    public void clickOnSoundOn()
    {
        Prefs.soundStatus = 0;
        soundOffImage.SetActive(true);
        soundOnImage.SetActive(false);
        backgroundAudioSource.Pause();
    }
    public void clickOnSoundOff()
    {
        Prefs.soundStatus = 1;
        soundOnImage.SetActive(true);
        soundOffImage.SetActive(false);
        backgroundAudioSource.Play();
    }
    /// <summary>
    /// Turns vibration off by storing 0; clickOnVibrationOff below stores 1 and swaps the icons
    /// back.
    /// </summary>
    public void clickOnVibrationOn()
    {
        Prefs.vibrationStatus = 0;
        vibrationOffImage.SetActive(true);
        vibrationOnImage.SetActive(false);
    }
    public void clickOnVibrationOff()
    {
        Prefs.vibrationStatus = 1;
        vibrationOnImage.SetActive(true);
        vibrationOffImage.SetActive(false);
    }

    /// <summary>
    /// Sets every select button back to the unselected sprite before one is marked selected.
    /// </summary>
    void resetSelectButtonSprites()
    {
        selectButton0.GetComponent<Image>().sprite = select;
        selectButton1.GetComponent<Image>().sprite = select;
        selectButton2.GetComponent<Image>().sprite = select;
        selectButton3.GetComponent<Image>().sprite = select;
        selectButton4.GetComponent<Image>().sprite = select;
        selectButton5.GetComponent<Image>().sprite = select;
    }

    /// <summary>
    /// Makes every select button clickable again, so that the click handlers can then block only
    /// the chosen one.
    /// </summary>
    void enableAllRaycast()
    {
        selectButton0.GetComponent<Image>().raycastTarget = true;
        selectButton1.GetComponent<Image>().raycastTarget = true;
        selectButton2.GetComponent<Image>().raycastTarget = true;
        selectButton3.GetComponent<Image>().raycastTarget = true;
        selectButton4.GetComponent<Image>().raycastTarget = true;
        selectButton5.GetComponent<Image>().raycastTarget = true;

    }

    /// <summary>
    /// The order matters: reset all sprites, mark this one, reopen all taps, then block this one;
    /// doing the block before enableAllRaycast would undo it.
    /// </summary>
    public void clickOnpattern0Select()
    {
        Prefs.currentPattern = 0;
        resetSelectButtonSprites();
        selectButton0.GetComponent<Image>().sprite = selected;
        enableAllRaycast();
        selectButton0.GetComponent<Image>().raycastTarget = false;
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }
    /// <summary>
    /// Same sequence as pattern 0. Because only the chosen button stops receiving raycasts,
    /// re-selecting the active pattern cannot fire again.
    /// </summary>
    public void clickOnpattern1Select()
    {
        Prefs.currentPattern = 1;
        resetSelectButtonSprites();
        selectButton1.GetComponent<Image>().sprite = selected;
        enableAllRaycast();
        selectButton1.GetComponent<Image>().raycastTarget = false;
        AudioManager.instance.PlaySound(Sounds.buttonClick);

    }
    public void clickOnpattern2Select()
    {
        Prefs.currentPattern = 2;
        resetSelectButtonSprites();
        selectButton2.GetComponent<Image>().sprite = selected;
        enableAllRaycast();
        selectButton2.GetComponent<Image>().raycastTarget = false;
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }
    public void clickOnpattern3Select()
    {
        Prefs.currentPattern = 3;
        resetSelectButtonSprites();
        selectButton3.GetComponent<Image>().sprite = selected;
        enableAllRaycast();
        selectButton3.GetComponent<Image>().raycastTarget = false;
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }
    public void clickOnpattern4Select()
    {
        Prefs.currentPattern = 4;
        resetSelectButtonSprites();
        selectButton4.GetComponent<Image>().sprite = selected;
        enableAllRaycast();
        selectButton4.GetComponent<Image>().raycastTarget = false;
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }
    public void clickOnpattern5Select()
    {
        Prefs.currentPattern = 5;
        resetSelectButtonSprites();
        selectButton5.GetComponent<Image>().sprite = selected;
        enableAllRaycast();
        selectButton5.GetComponent<Image>().raycastTarget = false;
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }


    /// <summary>
    /// Costs 200 coins. With 250 coins the purchase leaves 50. With 199 coins nothing is spent and
    /// the not-enough-coins overlay appears instead. The click sound plays in both cases.
    /// </summary>
    public void clickOnpattern1Buy()
    {
        if (Prefs.currentCoins >= 200)
        {
            Prefs.currentCoins -= 200;
            Prefs.buyPattern1 = 1;
            BuyButton1.SetActive(false);
            selectButton1.SetActive(true);
            // A newly bought pattern is owned but not selected, so its button shows the unselected
            // sprite.
            selectButton1.GetComponent<Image>().sprite = select;
            shopCoinValue.text = Prefs.currentCoins.ToString();
        }
        else
        {
            shopBlackBackground.SetActive(true);
            print("not enough coins");
        }
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }
    /// <summary>
    /// Same 200-coin purchase as pattern 1, applied to pattern 2's flag and buttons.
    /// </summary>
    public void clickOnpattern2Buy()
    {
        if (Prefs.currentCoins >= 200)
        {
            Prefs.currentCoins -= 200;
            Prefs.buyPattern2 = 1;
            BuyButton2.SetActive(false);
            selectButton2.SetActive(true);
            selectButton2.GetComponent<Image>().sprite = select;
            shopCoinValue.text = Prefs.currentCoins.ToString();
        }
        else
        {
            shopBlackBackground.SetActive(true);
            print("not enough coins");
        }
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }
    /// <summary>
    /// Same 200-coin purchase, for pattern 3.
    /// </summary>
    public void clickOnpattern3Buy()
    {
        if (Prefs.currentCoins >= 200)
        {
            Prefs.currentCoins -= 200;
            Prefs.buyPattern3 = 1;
            BuyButton3.SetActive(false);
            selectButton3.SetActive(true);
            selectButton3.GetComponent<Image>().sprite = select;
            shopCoinValue.text = Prefs.currentCoins.ToString();
        }
        else
        {
            shopBlackBackground.SetActive(true);
            print("not enough coins");
        }
        AudioManager.instance.PlaySound(Sounds.buttonClick);

    }
    /// <summary>
    /// Same 200-coin purchase, for pattern 4.
    /// </summary>
    public void clickOnpattern4Buy()
    {
        if (Prefs.currentCoins >= 200)
        {
            Prefs.currentCoins -= 200;
            Prefs.buyPattern4 = 1;
            BuyButton4.SetActive(false);
            selectButton4.SetActive(true);
            selectButton4.GetComponent<Image>().sprite = select;
            shopCoinValue.text = Prefs.currentCoins.ToString();
        }
        else
        {
            shopBlackBackground.SetActive(true);
            print("not enough coins");
        }
        AudioManager.instance.PlaySound(Sounds.buttonClick);

    }
    /// <summary>
    /// Same 200-coin purchase, for pattern 5.
    /// </summary>
    public void clickOnpattern5Buy()
    {
        if (Prefs.currentCoins >= 200)
        {
            Prefs.currentCoins -= 200;
            Prefs.buyPattern5 = 1;
            BuyButton5.SetActive(false);
            selectButton5.SetActive(true);
            selectButton5.GetComponent<Image>().sprite = select;
            shopCoinValue.text = Prefs.currentCoins.ToString();
        }
        else
        {
            shopBlackBackground.SetActive(true);
            print("not enough coins");
        }
        AudioManager.instance.PlaySound(Sounds.buttonClick);
    }

    /// <summary>
    /// Restores the shop's default layout, with the pattern panel and buy-coins button visible and
    /// the coin shop hidden, so the next shop visit opens on patterns. It then returns to the main
    /// menu canvas.
    /// </summary>
    public void clickOnBackButton()
    {
        BuyCoinsButton.SetActive(true);
        SnakePatternPanel.SetActive(true);
        CoinShopPanel.SetActive(false);
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        GameManager.instance.gameState = GameStates.MainMenu;
        UpdateGameStateUI(GameManager.instance.gameState);
    }

    /// <summary>
    /// Each call lights at most one fill image and never turns any off, so progress builds up until
    /// ResetSubLevelImages clears it. A sub-level of 2 lights the first image, 3 the second and 4
    /// the third; other values change nothing.
    /// </summary>
    public void UpdateDataOfSubLevels()
    {
        print("prefs.sublevel....."+Prefs.currentSubLevel);
        if (Prefs.currentSubLevel.Equals(2))
        {
            SubLevel1FillImage.enabled = true;
        }
        else if (Prefs.currentSubLevel.Equals(3))
        {
            Sublevel2FillImage.enabled = true;
        }
        else if (Prefs.currentSubLevel.Equals(4))
        {
            SubLevel3FillImage.enabled = true;
        }
    }

    public void ResetSubLevelImages()
    {
        SubLevel1FillImage.enabled = false;
        Sublevel2FillImage.enabled = false;
        SubLevel3FillImage.enabled = false;
    }

    public void ClickOnBuyCoinsButton()
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        shopBlackBackground.SetActive(false);
        SnakePatternPanel.SetActive(false);
        CoinShopPanel.SetActive(true);
        BuyCoinsButton.SetActive(false);
        
        

    }

    /// <summary>
    /// Indices 0 to 8 each set a fixed color on the remaining-ball text, all with alpha 102. Any
    /// other index leaves the current color unchanged.
    /// </summary>
    public void changeFontColorOnGamePlay(int index)
    {
        if (index == 0)
        {
            game_play_remaining_snakeball_text.color = new Color32(168, 36, 37, 102);
        }
        else if (index == 1)
        {
            game_play_remaining_snakeball_text.color = new Color32(101, 168, 1, 102);
        }
        else if (index == 2)
        {
            game_play_remaining_snakeball_text.color = new Color32(194, 113, 19, 102);
        }
        else if (index == 3)
        {

            game_play_remaining_snakeball_text.color = new Color32(27, 140, 188, 102);

        }
        else if (index == 4)
        {
            game_play_remaining_snakeball_text.color = new Color32(79, 53, 192, 102);
        }
        else if (index == 5)
        {
            game_play_remaining_snakeball_text.color = new Color32(196, 27, 181, 102);
        }
        else if (index == 6)
        {
            game_play_remaining_snakeball_text.color = new Color32(0, 170, 159, 102);
        }
        else if (index == 7)
        {
            game_play_remaining_snakeball_text.color = new Color32(192, 84, 93, 102);
        }
        else if (index == 8)
        {
            game_play_remaining_snakeball_text.color = new Color32(185, 163, 24, 102);
        }
    }
}
