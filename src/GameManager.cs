/*
 * Runs the main game loop as a scene singleton. It moves between the main menu, gameplay, level
 * complete, revive and game over states, and pushes each state to UIManager while coordinating
 * LevelManager, LevelCreationManager and the camera. A round starts through startGamePlay or
 * Replay, both of which lead to LevelStart, which builds a pattern and spawns the snake.
 * LevelComplete clears the snake and the collected balls. GameOver and RevivePlayer tear down
 * every world container, then either show the game-over screen or return to the Revive state.
 * Persistent values such as level, coins, lives and high score live in Prefs and are read and
 * written here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance; other scripts reach the manager through it.
    /// </summary>
    public static GameManager instance;

    #region GameObject Variables
    public GameMode gameMode;
    public GameStates gameState;
    public GameObject worldGamePlay;
    public GameObject snakeprefab;
    public GameObject WorldLevelPatterns;
    public GameObject WorldSnakePlayer;
    public GameObject CollectedGameObject;
    public GameObject tempCollectedGameObject;
    public GameObject BallParticles;
    #endregion

    #region Bool Variables
    public bool is_gameover;
    public bool is_levelcomplete;
    public bool is_levelstart;
   
    #endregion
    public PatternManager pattern_manager_script;

    
    public int current_score;
    public GameObject prefab_obj_snake_move;
    /// <summary>
    /// The snake-move object spawned on level complete under the first pattern in level_list.
    /// </summary>
    GameObject obj_snake_move;

    public  GameObject parent_of_snake_move;

    /// <summary>
    /// Bounds of the pattern prefab indices for the current level, written by RangeOfLevelFromList
    /// and passed to LevelCreationManager.createlevel.
    /// </summary>
    public int min_range_value_from_levelList;
    public int max_range_value_from_levelList;
    public int total_coins;
    public bool is_highscore;
    public GameObject BackGroundImage;
    public GameObject NextCheckPointBackGroundImage;

    public GameObject RedLayer;
    public int currentSelectedPattern;
    public bool is_screenshot_taken_pergame;

    public void Awake()
    {
        // Disabling the Unity logger silences all Debug output, so the print calls in this class
        // produce no log lines.
        Debug.unityLogger.logEnabled = false;
        instance = this;
        print("high Score..." + Prefs.highScore);
        print("pettern.." + Prefs.currentPattern);
        print("is_playing_firsttime..." + Prefs.isPlayingFirstTime);
        Application.targetFrameRate = 60;

        // The UIManager calls here need UIManager.instance to be assigned before this Awake runs.
        gameState = GameStates.MainMenu;
        UIManager.instance.UpdateGameStateUI(gameState);
        
        // Lives reset to 2 on every launch, and again after each game over and checkpoint.
        Prefs.currentLife = 2;
        UIManager.instance.ReviveLifeText.text = Prefs.currentLife.ToString();
        // The counter persists in Prefs; Start opens the rate-us popup on exactly the second
        // launch, when the device is online and rateUs is still 0.
        Prefs.launchCounter++;
        print("launch counter..." + Prefs.launchCounter);

    }
    // Start is called before the first frame update
    void Start()
    {
        // The checkpoint count is wrapped by the obstacle colour list but indexes the background
        // list, so both lists need the same length. For example, 7 checkpoints with 5 entries
        // gives current_background_image = 2 and next_background_image = 3.
        int current_background_image = Prefs.counterOfCheckPoint % Levels.instance.color_of_obstacle_list.Count;
        int next_background_image = current_background_image + 1;
        // When the current image is the last list entry, the next index wraps to 0; for example,
        // with 5 backgrounds, current 4 gives next 0.
        if (current_background_image == Levels.instance.background_image_list.Count-1)
        {
            next_background_image = 0;
        }
        BackGroundImage.GetComponent<Image>().sprite = Levels.instance.background_image_list[current_background_image];
        NextCheckPointBackGroundImage.GetComponent<Image>().sprite = Levels.instance.background_image_list[next_background_image];
        StartCoroutine(callGameAnalyticsStartEvent());
        print("is_internet on.."+AppQuit.instance.is_internet_on);
        if (Prefs.launchCounter == 2 && AppQuit.instance.is_internet_on && Prefs.rateUs == 0)
        {
            print("in rate us launch counter");
            StartCoroutine(UIManager.instance.OpenRateUsPopUp());
        }

    }


    IEnumerator callGameAnalyticsStartEvent()
    {
        yield return new WaitForSeconds(0.5f);

    }


    public IEnumerator startGamePlay()
    {

        TransitionOfLevel();
        yield return null;

    }


    /// <summary>
    /// Switches to Gameplay, updates the UI, then starts LevelStart to build the level;
    /// startGamePlay and Replay both reach play through here.
    /// </summary>
    public void TransitionOfLevel()
    {

        gameState = GameStates.Gameplay;
        UIManager.instance.UpdateGameStateUI(gameState);
        StartCoroutine(LevelStart());

    }

    /// <summary>
    /// Maps LevelManager.current_level to a band of prefab indices. The max is exclusive in
    /// createlevel's Random.Range, so level 12 gives min 5 and max 15 and picks prefabs 5 to 14.
    /// Levels of 3 or below, including zero or negative ones, use 0 to 8. The top bands read
    /// indices up to 19, so the prefab list needs at least 20 entries.
    /// </summary>
    public void RangeOfLevelFromList()
    {
        int curentLevel = LevelManager.instance.current_level;
        if (curentLevel <= 3)
        {
            min_range_value_from_levelList = 0;
            max_range_value_from_levelList = 9;
        }
        else if (curentLevel > 3 && curentLevel <= 10)
        {
            min_range_value_from_levelList = 3;
            max_range_value_from_levelList = 9;
        }
        else if (curentLevel > 10 && curentLevel <= 20)
        {
            min_range_value_from_levelList = 5;
            max_range_value_from_levelList = 15;
        }
        else if (curentLevel > 20 && curentLevel <= 35)
        {
            min_range_value_from_levelList = 10;
            max_range_value_from_levelList = 15;
        }
        else if (curentLevel > 35 && curentLevel <= 70)
        {
            min_range_value_from_levelList = 10;
            max_range_value_from_levelList = 20;
        }
        else
        {
            min_range_value_from_levelList = 15;
            max_range_value_from_levelList = 20;
        }
    }
    /// <summary>
    /// Flags and UI are reset and the index range is computed before createlevel, and the snake is
    /// spawned half a second after the pattern is placed. The coins shown come from
    /// Prefs.currentCoins.
    /// </summary>
    public IEnumerator LevelStart()
    {
        LevelManager.instance.is_checkpoint_reached = false;
        NativeSharing.instance.Clear_SavedScreenShots();
        total_coins = Prefs.currentCoins;
        print("total_coins"+ total_coins);
        is_levelcomplete = false;
        is_gameover = false;
        UIManager.instance.UpdateGamePlayLevelTextUI();
        UIManager.instance.UpdateDataOfSubLevels();
        UIManager.instance.CoinText.text = total_coins.ToString();
         RangeOfLevelFromList();
        LevelCreationManager.instance.createlevel(min_range_value_from_levelList, max_range_value_from_levelList);
        yield return new WaitForSeconds(0.5f);
        Instantiate(snakeprefab, WorldSnakePlayer.transform);
        UIManager.instance.UpdateGamePlayScoreTextUI();
        // Keeps the screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


    public void InstantiateSnake()
    {
        Instantiate(snakeprefab, WorldSnakePlayer.transform);
    }

    /// <summary>
    /// Marks the level complete and lets LevelManager advance the sub-level or checkpoint. It then
    /// spawns the snake-move object on the first pattern and waits for the zoom effect to finish
    /// before clearing the snake and the collected balls.
    /// </summary>
    public IEnumerator LevelComplete()
    {

        is_levelcomplete = true;
        is_levelstart = false;
        is_gameover = false;

        UIManager.instance.nullLevelTextUI();


        UIManager.instance.GamePlayScreenShotPopup.transform.localPosition=new Vector3(0,0,-10);
        gameState = GameStates.LevelComplete;
        RangeOfLevelFromList();
        
        LevelManager.instance.LevelComplete();

        obj_snake_move=Instantiate(prefab_obj_snake_move, LevelCreationManager.instance.level_list[0].transform);
        

        yield return StartCoroutine(TestCircleEffect.instance.ZoomInZoomOutEffect());
        // Counts are read once before destroying. Destroy is deferred to the end of the frame, so
        // GetChild(i) still indexes the original children while each loop runs.
        int worldSnakePlayerChildCount = WorldSnakePlayer.transform.childCount;
        int collectedBallChildCount = CollectedGameObject.transform.childCount;
        int tempCollectedBallChildCount = tempCollectedGameObject.transform.childCount;
        for (int i = 0; i < worldSnakePlayerChildCount; i++)
        {
            Destroy(WorldSnakePlayer.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < collectedBallChildCount; i++)
        {
            Destroy(CollectedGameObject.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < tempCollectedBallChildCount; i++)
        {
            Destroy(tempCollectedGameObject.transform.GetChild(i).gameObject);
        }
        UIManager.instance.game_play_remaining_snakeball_text.text = string.Empty;
        // The zoom-out runs in the background; this coroutine does not wait for it.
        StartCoroutine(TestCircleEffect.instance.ZoomOutEffect());
        Levels.instance.outerRingChildren.Clear();
        Levels.instance.innerRingChildren.Clear();
        yield return null;
    }

  

    /// <summary>
    /// Ends the run. It flashes RedLayer for 0.15 seconds, logs score and level to Facebook, pauses
    /// music when soundStatus is 1 and tears down the level, then after one more second shows the
    /// game-over UI.
    /// </summary>
    public IEnumerator GameOver()
    {
        

        is_levelcomplete = false;
        is_levelstart = false;
        is_gameover = true;
        is_highscore = false;
        UIManager.instance.GamePlayScreenShotPopup.transform.localPosition = new Vector3(0, 0, -10);
        print("prefs.curent level" + Prefs.currentLevel);
        print("total_coins..." + Prefs.currentCoins);
      

        RedLayer.SetActive(true);
        PlayerManager.instance.counterOfScore = 0;
        PlayerManager.instance.is_amazing = false;
        PlayerManager.instance.is_fantastic = false;
       
        print("high_score.." + Prefs.highScore);
        print("currentlevel.." + Prefs.currentLevel);
       
        FaceBookManager.instance.LogGameScoreEvent(current_score);
        FaceBookManager.instance.LogGameCurrentLevelEvent(Prefs.currentLevel);

        yield return new WaitForSeconds(0.15f);
        RedLayer.SetActive(false);

        if (Prefs.soundStatus.Equals(1))
        {
            UIManager.instance.backgroundAudioSource.Pause();
        }

     

        // With this flag set, the next NextCreateLevel places its pattern in the fixed first
        // direction again.
        LevelCreationManager.instance.first_time_creation = true;
        // Started without waiting. DestroyPrefabsOnGameOver captures the child counts now and
        // destroys the children a second later, while level_list and the ring child lists are
        // cleared at once.
        StartCoroutine(DestroyPrefabsOnGameOver());
        LevelCreationManager.instance.level_list.Clear();
        Levels.instance.outerRingChildren.Clear();
        Levels.instance.innerRingChildren.Clear();
        // Waits as long as DestroyPrefabsOnGameOver does before its teardown.
        yield return new WaitForSeconds(1f);

        UIManager.instance.game_play_remaining_snakeball_text.text = string.Empty;
        gameState = GameStates.GameOver;
        UIManager.instance.UpdateGameStateUI(gameState);
        AudioManager.instance.PlaySound(Sounds.gameover);
        UIManager.instance.UpdateGameOverData();
        UIManager.instance.ResetSubLevelImages();
        UIManager.instance.Score_text.text = "0";
        // The first finished game clears the first-time flag.
        if (Prefs.isPlayingFirstTime == 0)
        {
            Prefs.isPlayingFirstTime = 1;
        }

        // Logs Prefs.highScore whenever it is at least current_score, which includes runs that did
        // not beat the stored high score.
        if (Prefs.highScore >= current_score)
        {
            print("facebook event called....");
            FaceBookManager.instance.LogGameHighScoreEvent(Prefs.highScore);
        }

        // Lives return to 2 for the next run.
        Prefs.currentLife = 2;
        UIManager.instance.ReviveLifeText.text = Prefs.currentLife.ToString();
    }

    /// <summary>
    /// Runs the same flash and teardown as GameOver but skips the Facebook logging and the
    /// game-over screen. It ends in the Revive state with camera and level creation reset, and
    /// setTotalBallzAccordingToLevel rerolls ball count and ring speeds for the same level.
    /// </summary>
    public IEnumerator RevivePlayer()
    {


        is_levelcomplete = false;
        is_levelstart = false;
        // Nothing in this coroutine clears is_gameover, so it stays true here.
        is_gameover = true;
        UIManager.instance.GamePlayScreenShotPopup.transform.localPosition = new Vector3(0, 0, -10);
        print("prefs.curent level" + Prefs.currentLevel);
        print("total_coins..." + Prefs.currentCoins);


        RedLayer.SetActive(true);
        PlayerManager.instance.counterOfScore = 0;
        PlayerManager.instance.is_amazing = false;
        PlayerManager.instance.is_fantastic = false;

        yield return new WaitForSeconds(0.15f);
        RedLayer.SetActive(false);

        if (Prefs.soundStatus.Equals(1))
        {
            UIManager.instance.backgroundAudioSource.Pause();
        }



        LevelCreationManager.instance.first_time_creation = true;
        StartCoroutine(DestroyPrefabsOnGameOver());
        LevelCreationManager.instance.level_list.Clear();
        Levels.instance.outerRingChildren.Clear();
        Levels.instance.innerRingChildren.Clear();
        yield return new WaitForSeconds(1f);

        gameState = GameStates.Revive;
        UIManager.instance.UpdateGameStateUI(gameState);
        CameraFollow.instance.ResetCameraValuesAfterGameOver();
        LevelCreationManager.instance.ResetLevelValuesAfterGameOver();
        UIManager.instance.game_play_remaining_snakeball_text.text = string.Empty;
        LevelManager.instance.setTotalBallzAccordingToLevel();
    }



    /// <summary>
    /// Shows the game-over screen without any teardown after waiting one frame; unlike GameOver, it
    /// sends the score and level events after the high-score check.
    /// </summary>
    public IEnumerator GameOverIenum()
    {
        
        yield return null;

        is_highscore = false;
        UIManager.instance.game_play_remaining_snakeball_text.text = string.Empty;
        gameState = GameStates.GameOver;
        UIManager.instance.UpdateGameStateUI(gameState);
        AudioManager.instance.PlaySound(Sounds.gameover);
        UIManager.instance.UpdateGameOverData();
        UIManager.instance.ResetSubLevelImages();
        UIManager.instance.Score_text.text = "0";
        if (Prefs.isPlayingFirstTime == 0)
        {
            Prefs.isPlayingFirstTime = 1;
        }
       
        if (Prefs.highScore >= current_score)
        {
            print("facebook event called....");
            FaceBookManager.instance.LogGameHighScoreEvent(Prefs.highScore);
        }
        
        Prefs.currentLife = 2;
        UIManager.instance.ReviveLifeText.text = Prefs.currentLife.ToString();
        FaceBookManager.instance.LogGameScoreEvent(current_score);
        FaceBookManager.instance.LogGameCurrentLevelEvent(Prefs.currentLevel);

    }

    
    /// <summary>
    /// Destroys every child of the four world containers one second after the call. The counts are
    /// taken before the wait, so only children present at the call are counted.
    /// </summary>
    public IEnumerator DestroyPrefabsOnGameOver()
    {
        int world_level_pattern_count = WorldLevelPatterns.transform.childCount;
        int world_snakePlayer_count = WorldSnakePlayer.transform.childCount;
        int collected_gameobject_count = CollectedGameObject.transform.childCount;
        int temp_collected_gameobject_count = tempCollectedGameObject.transform.childCount;
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < world_level_pattern_count; i++)
        {
            Destroy(WorldLevelPatterns.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < world_snakePlayer_count; i++)
        {
            Destroy(WorldSnakePlayer.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < collected_gameobject_count; i++)
        {
            Destroy(CollectedGameObject.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < temp_collected_gameobject_count; i++)
        {
            Destroy(tempCollectedGameObject.transform.GetChild(i).gameObject);
        }
    }


    /// <summary>
    /// Clears the round flags and resets camera, level creation and level values before starting
    /// play through startGamePlay; LevelManager also zeroes current_score.
    /// </summary>
    public void Replay()
    {


        is_gameover = false;
        is_levelcomplete = false;
        is_levelstart = false;

        CameraFollow.instance.ResetCameraValuesAfterGameOver();
        LevelCreationManager.instance.ResetLevelValuesAfterGameOver();
        LevelManager.instance.ResetLevelvalues();
        print("prefs.curent level3333......" + Prefs.currentLevel);
       StartCoroutine(startGamePlay());
    }


    /// <summary>
    /// Spawns a one-second particle burst at the ball's position, tinted by how far the snake has
    /// grown. For example, total_ball 30 with 6 blue colours gives color_change 5 and ball_divide
    /// 6, so 14 collected balls give colour index 14 / 6 = 2.
    /// </summary>
    public void SpawnBallParticles( Transform ballPos)
    {
        int snake_current_count = CollectedGameObject.transform.childCount;
        
        int particle_color_no = PlayerManager.instance.snakeBlueColor.Count;
        int total_ball_to_spawn = LevelManager.instance.total_ball;
        // color_change is at least 1, so a level with fewer balls than colours still divides.
        int color_change = Mathf.Max(1, total_ball_to_spawn / particle_color_no);
        int ball_divide = total_ball_to_spawn / color_change;
        int colorno = snake_current_count / ball_divide;
        // The index is capped at 5, so each colour list is read at indices 0 to 5 at most.
        if (colorno >= 6)
        {
            colorno = 5;
        }
        
            GameObject particle= Instantiate(BallParticles, ballPos.position, BallParticles.transform.rotation);

            ParticleSystem ps = particle.GetComponent<ParticleSystem>();
            ParticleSystem.MainModule main = ps.main;
        // current_color_of_snake values 0, 1 and 2 pick blue, purple and red; any other value uses
        // green.
        if (PlayerManager.instance.current_color_of_snake.Equals(0))
        {
            main.startColor = PlayerManager.instance.snakeBlueColor[colorno];
        }
        else if (PlayerManager.instance.current_color_of_snake.Equals(1))
        {
            main.startColor = PlayerManager.instance.snakePurpleColor[colorno];
        }
        else if (PlayerManager.instance.current_color_of_snake.Equals(2))
        {
            main.startColor = PlayerManager.instance.snakeRedColor[colorno];
        }
        else
        {
            main.startColor = PlayerManager.instance.snakeGreenColor[colorno];
        }



        particle.GetComponent<ParticleSystem>().Play();
        Destroy(particle, 1f);

       

    }

}
