/*
 * Builds the player's snake of balls, colours it, slides it into place and starts the level, then
 * turns taps and holds into shots with a combo score. Awake sizes the colour bands and starts
 * GenerateSnake, which spawns the balls and, unless a checkpoint was reached, runs headGoesFirst
 * to fire the first ball and set GameManager.is_levelstart. Update ignores input until that flag
 * is set. After that, a press fires one ball and a hold fires another about every 0.075 seconds,
 * raising pitch and moving through the fantastic, amazing and awesome tiers that set
 * multiply_score. Every shot goes through shootTheBall.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerManager : MonoBehaviour
{
    public static PlayerManager instance;

    /// <summary>
    /// Holds 0, 1 or 2 and is chosen once per snake. SetSnakeColorSprite combines it with the
    /// obstacle colour index to pick one colour for every ball.
    /// </summary>
    public int random_number_for_color_of_snake;
    public GameObject snakePlayerPrefab;
    public Transform parentGameObjectOfSnake;
    private GameObject snakePlayer;
    public GameObject tempCollectedBallz;
    public GameObject collectedBallz;
    public Transform Snakeprefab;

    private bool clicked = false;
    /// <summary>
    /// Colour code of the snake: 0 blue, 1 purple, 2 red, 3 green, as set in SetSnakeColorSprite.
    /// </summary>
    public int current_color_of_snake;
    [Header("ListColorOfSnakes")]
    [Space(10)]
    public List<Color> snakeBlueColor = new List<Color>();
    public List<Color> snakePurpleColor = new List<Color>();
    public List<Color> snakeRedColor = new List<Color>();
    public List<Color> snakeGreenColor = new List<Color>();

    [Header("ListDefaultSpritesOfSnakes")]
    [Space(10)]
    public List<Sprite> blueColorSnakeSpriteList = new List<Sprite>();
    public List<Sprite> purpleColorSnakeSpriteList = new List<Sprite>();
    public List<Sprite> greenColorSnakeSpriteList = new List<Sprite>();
    public List<Sprite> redColorSnakeSpriteList = new List<Sprite>();

    public List<Sprite> snakePatternList = new List<Sprite>();

    /// <summary>
    /// One-based colour band of the ball being built. GenerateSnake raises it and uses it minus one
    /// as the sprite index. It is never reset, and GenerateSnake runs once per component.
    /// </summary>
    int counterForChangeTheColor = 1;
    private int totalColorInList;
    private int totalSnakeBallForThelevel;
    /// <summary>
    /// Balls per colour band: the total ball count divided by the band count, using integer
    /// division.
    /// </summary>
    private int numberWhenToChangeColor;

    private GameObject playerball;

    [Header("LongPressVariables")]
    [Space(10)]
    public float speed = 50f;

    private float timer;
    /// <summary>
    /// Hold time, in seconds, between repeat shots while the button stays down.
    /// </summary>
    private float timeForLongPress = 0.075f;
    public List<GameObject> snake_player_ball_list = new List<GameObject>();

    public PatternManager pattern_manager_script;
    public GameObject HoldToShootText;

    [Header("ScoreVariables")]
    [Space(10)]
    public int counterOfScore;
    public int score_for_Phrase1 = 10, score_for_Phrase2 = 20, score_for_Phrase3 = 25;
    /// <summary>
    /// Combo factor read by SnakeBallManager when a ball passes a ring gap. It is 1 normally, 2
    /// after fantastic, and 3 after amazing or awesome.
    /// </summary>
    public int multiply_score = 1;
    [Header("BooleanPharesesVariables")]
    [Space(10)]
    public bool is_fantastic, is_amazing, is_awesome;
    private int index_of_obstacle_color;
    /// <summary>
    /// Progress value for the snake's slide-in in GenerateSnake. shootTheBall uses its own local of
    /// the same name.
    /// </summary>
    private float time;

    void Awake()
    {
        time = 0;
        instance = this;
        multiply_score = 1;

        // Reassigning the thresholds here overrides any values set in the Inspector.
        score_for_Phrase1 = 10;
        score_for_Phrase2 = 20;
        score_for_Phrase3 = 25;
        totalColorInList = blueColorSnakeSpriteList.Count;
        // LevelManager.instance must already be set when this Awake runs, or this read throws.
        // Example: 20 balls with 4 sprites per colour give bands of 5 balls. An empty blue list
        // makes the division below throw.
        totalSnakeBallForThelevel = LevelManager.instance.total_ball_of_perticular_level;
        numberWhenToChangeColor = totalSnakeBallForThelevel / totalColorInList;
        // Both containers are found by name, so scene objects with exactly these names must exist.
        tempCollectedBallz = GameObject.Find("TempCollectedSnakeBallz");
        collectedBallz = GameObject.Find("CollectedSnakeBallz");

        StartCoroutine(GenerateSnake());
    }

    private IEnumerator GenerateSnake()
    {
         // The checkpoint counter, wrapped by the number of obstacle colours, selects the obstacle
         // colour scheme. The same index is later passed to Levels.GenerateLevelWithColors, so the
         // snake and the obstacles use one scheme.
         index_of_obstacle_color = Prefs.counterOfCheckPoint%Levels.instance.color_of_obstacle_list.Count;

        // Band changes stop once i reaches endvalue, which keeps the sprite index below the band
        // count. With 20 balls and 4 sprites, the band size is 5 and endvalue is 16, so balls 0–4
        // use sprite 0, 5–9 sprite 1, 10–14 sprite 2 and 15–19 sprite 3. With 22 balls, endvalue
        // is 18, so balls 20 and 21 stay on sprite 3.
        int endvalue = totalSnakeBallForThelevel - totalColorInList;


        // Integer Range excludes its upper bound, so this yields 0, 1 or 2.
        random_number_for_color_of_snake = UnityEngine.Random.Range(0, 3);

        for (int i = 0; i < totalSnakeBallForThelevel; i++)
        {

            snakePlayer = Instantiate(snakePlayerPrefab, parentGameObjectOfSnake);
            snake_player_ball_list.Add(snakePlayer);

            // Only the head ball gets all of its children switched on.
            if (i.Equals(0))
            {
                int tempcount = snakePlayer.transform.childCount;
                for (int a = 0; a < tempcount; a++)
                {
                    snakePlayer.transform.GetChild(a).gameObject.SetActive(true);
                }
            }
            
            if (i >= (numberWhenToChangeColor * counterForChangeTheColor) && i < endvalue)
            {
                counterForChangeTheColor++;
            }


            SetSnakeColorSprite(counterForChangeTheColor - 1, random_number_for_color_of_snake);


            // The prefab needs a fourth child with a SpriteRenderer, and Prefs.currentPattern must
            // be a valid index into snakePatternList.
            snakePlayer.transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = snakePatternList[Prefs.currentPattern];
            snakePlayer.name = "snakeball" + i;

            setpositionOfSnakeballz(i);
        }
        HoldToShootText = GameObject.Find("HoldToShootText");

       Vector3 new_pos_of_snake = Vector3.zero;
       // The lerp factor is the elapsed time itself, so the snake starts slowly and speeds up.
       // After about a quarter second, the line after the loop snaps it to its parent's origin.
       while (time<0.25f)
       {
           Snakeprefab.localPosition = Vector3.Lerp(Snakeprefab.localPosition,new_pos_of_snake,time);
           time += Time.deltaTime * 1f;
           yield return null;
       }
       Snakeprefab.localPosition =new_pos_of_snake;
       yield return null;
       time = 0;
        // When a checkpoint was reached, the snake is built but not launched and only the
        // next-level button is enabled. Otherwise headGoesFirst starts play.
        if (LevelManager.instance.is_checkpoint_reached)
        {
            UIManager.instance.nextlevelButton.GetComponent<Button>().interactable = true;
        }
        if (LevelManager.instance.is_checkpoint_reached.Equals(false))
        {
            StartCoroutine(headGoesFirst());
        }
    }


    /// <summary>
    /// Sets the sprite of the ball just instantiated and records its colour code. The obstacle
    /// colour index picks a set of three colours and the random number picks one of them; for
    /// example, index 1 with random 0 gives red, code 2. An index outside 0 to 8 leaves both the
    /// sprite and current_color_of_snake unchanged. Because the random number is fixed for the
    /// whole loop, every ball shares one colour and only the band sprite differs.
    /// </summary>
    private void SetSnakeColorSprite(int spriteIndex, int random_number_for_color_of_snake)
    {
        switch (index_of_obstacle_color)
        {
            case 0:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; // blue
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = greenColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 3; //green
                }
                break;
            case 1:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = redColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 2; //red
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; // blue
                }
                break;


            case 2:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = redColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 2; //red
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; // blue
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                break;


            case 3:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = redColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 2; //red
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = greenColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 3; //green
                }
                break;


            case 4:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = redColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 2; //red
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; // blue
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = greenColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 3; //green
                }
                break;

            case 5:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; //blue
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = greenColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 3; //green
                }
                break;

            case 6:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = redColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 2; //red
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = greenColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 3; //green
                }
                break;

            case 7:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; // blue
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = greenColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 3; //green
                }
                break;

            case 8:
                if (random_number_for_color_of_snake.Equals(0))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = redColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 2; //red
                }
                else if (random_number_for_color_of_snake.Equals(1))
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = blueColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 0; // blue
                }
                else
                {
                    snakePlayer.GetComponent<SpriteRenderer>().sprite = purpleColorSnakeSpriteList[spriteIndex];
                    current_color_of_snake = 1; //purple
                }
                break;
        }
    }


    /// <summary>
    /// The ball was just instantiated, so its local y is still the prefab's. Each index moves it
    /// 0.3 units lower, so ball 4 sits 1.2 below ball 0. This 0.3 matches the lift applied per shot
    /// in shootTheBall.
    /// </summary>
    private void setpositionOfSnakeballz(int i)
    {
        snakePlayer.transform.localPosition = new Vector3(0, snakePlayer.transform.localPosition.y - (0.3f * i), 0);
    }




    /// <summary>
    /// Fires the head ball at once, resetting pitch to 1 when sound is on. It then shows the ring
    /// pattern, builds the first level in the obstacle colour chosen in GenerateSnake, and prepares
    /// the next level from GameManager's range. Input stays blocked for another 0.5 seconds until
    /// is_levelstart is set, which matches the delay in PatternManager.DisplayPattern.
    /// </summary>
    public IEnumerator headGoesFirst()
    {
        if (Prefs.soundStatus.Equals(1))
        {
           AudioManager.instance.ballshootAudioSource.pitch = 1;
        }
        StartCoroutine(shootTheBall());

        PatternManager.instance.DisplayPattern();
        Levels.instance.GenerateLevelWithColors(LevelCreationManager.instance.level_list[0], index_of_obstacle_color);

        HoldToShootText.GetComponent<Text>().text = "Hold To Shoot";
        LevelCreationManager.instance.NextCreateLevel(GameManager.instance.min_range_value_from_levelList, GameManager.instance.max_range_value_from_levelList);
        yield return new WaitForSeconds(0.5f);
        GameManager.instance.is_levelstart = true;

        yield return null;
    }



    private void Update()
    {
        // A completed level clears the combo before anything else. The flag is cleared here, so
        // this runs once per completion.
        if (GameManager.instance.is_levelcomplete)
        {
            print("level___complete_____");
            counterOfScore = 0;
            is_fantastic = is_amazing = is_awesome = false;
            GameManager.instance.is_levelcomplete = false;
        }
        // No input is handled before headGoesFirst sets is_levelstart or after game over.
        if (GameManager.instance.is_gameover == true || GameManager.instance.is_levelstart == false)
        {
            return;
        }

        // A fresh press fires one ball straight away, opens the hold path and resets the combo
        // factor to 1. This first shot does not count toward counterOfScore.
        if (Input.GetMouseButtonDown(0))
        {
            if (parentGameObjectOfSnake.transform.childCount <= 0 || GameManager.instance.is_gameover == true)
            {
                return;
            }
            if (Prefs.soundStatus.Equals(1))
            {
                AudioManager.instance.ballshootAudioSource.pitch = 1;
            }
            StartCoroutine(shootTheBall());
            clicked = true;
            HoldToShootText.GetComponent<Text>().text = string.Empty;
            multiply_score = 1;
            print("multiplyscore..." + multiply_score);
        }


        if (clicked)
        {
            if (parentGameObjectOfSnake.transform.childCount <= 0 || GameManager.instance.is_gameover == true)
            {
                return;
            }
            // timer accumulates across frames and is zeroed after each repeat shot. At most one
            // repeat fires per frame, roughly every 0.075 seconds.
            timer += Time.deltaTime;
            if (timer > timeForLongPress)
            {
                if (parentGameObjectOfSnake.transform.childCount <= 0 || GameManager.instance.is_gameover == true)
                {
                    return;
                }

             
                if (Prefs.soundStatus.Equals(1))
                {               
                    // Pitch climbs by 0.025 per repeat shot and is capped at 2, so starting from 1
                    // it takes 40 repeats to reach the cap.
                    if (AudioManager.instance.ballshootAudioSource.pitch >= 2)
                    {
                        AudioManager.instance.ballshootAudioSource.pitch = 2;
                    }
                    else
                    {
                      AudioManager.instance.ballshootAudioSource.pitch = AudioManager.instance.ballshootAudioSource.pitch + 0.025f;
                    }                 
                }
                StartCoroutine(shootTheBall());

                if(Prefs.vibrationStatus.Equals(1))
                {
                   HapticFeedback.Generate(UIFeedbackType.ImpactMedium);
                }
                
                counterOfScore = counterOfScore + 1;

                // Tiers are tested highest first. With the default thresholds, the 9th repeat shot
                // makes counterOfScore 9 and reaches fantastic (x2). The 19th reaches amazing
                // (x3), and the 24th reaches awesome (x3 plus 10 coins).
                if (counterOfScore + 1 >= score_for_Phrase3)
                {
                    if (is_awesome == false)
                    {
                        print("Awesome");
                    }

                    AudioManager.instance.awesomeAudioSource.volume = 1f;
                    AudioManager.instance.amazingAudioSource.volume = 0.3f;
                    AudioManager.instance.fantasticAudioSource.volume = 0.3f;
                    AudioManager.instance.PlayAwesomeSound(Sounds.awesome);
                  
                    multiply_score = 3;
                    // Setting the counter to -100 delays the next awesome by 124 repeat shots.
                    // Meanwhile is_fantastic and is_amazing stay set, so those branches do nothing
                    // when the counter climbs back into their ranges, and multiply_score stays 3.
                    counterOfScore = -100;
                    CoinObjects.instance.MovecoinObjects();
                    Prefs.currentCoins = Prefs.currentCoins + 10;
                    UIManager.instance.CoinText.text = Prefs.currentCoins.ToString();

                    StartCoroutine(UIManager.instance.moveAwesomeText());
                    is_awesome = true;
                    print("multiplyscore..." + multiply_score);
                }

                else if (counterOfScore + 1 >= score_for_Phrase2 && counterOfScore < score_for_Phrase3)
                {
                    // Each of these two tiers acts only once per hold, guarded by its flag. The
                    // flags are cleared on release or on level completion.
                    if (is_amazing == false)
                    {
                        print("amazing");
                        AudioManager.instance.amazingAudioSource.volume = 1f;
                        AudioManager.instance.fantasticAudioSource.volume = 0.3f;
                        AudioManager.instance.awesomeAudioSource.volume = 0.3f;

                        AudioManager.instance.PlayAmazingSound(Sounds.amazing);
    
                        multiply_score = 3;
                  
                        StartCoroutine(UIManager.instance.moveAmazingText());
                        is_amazing = true;
                        print("multiplyscore..." + multiply_score);
                    }
                   
                }
                else if (counterOfScore + 1 >= score_for_Phrase1 && counterOfScore < score_for_Phrase2)
                {
                    if (is_fantastic == false)
                    {
                        print("Fantastic");
                        AudioManager.instance.fantasticAudioSource.volume = 1f;
                        AudioManager.instance.amazingAudioSource.volume = 0.3f;
                        AudioManager.instance.awesomeAudioSource.volume = 0.3f;

                        AudioManager.instance.PlayFantasticSound(Sounds.fantastic);
                                     
                        multiply_score = 2;
                      
                        is_fantastic = true;

                        StartCoroutine(UIManager.instance.moveFantasticText());
                        print("multiplyscore..." + multiply_score);

                    }

                }

                else if (is_awesome)
                {
                    multiply_score = 3;
                    print("multiplyscore..." + multiply_score);
                }

                else if (is_awesome == false)
                {
                    multiply_score = 1;
                    print("multiplyscore..." + multiply_score);
                }
                timer = 0;

            }
        }


        // Releasing ends the hold and clears the whole combo, so the next press starts from
        // counterOfScore 0 and factor 1.
        if (Input.GetMouseButtonUp(0))

        {
            if (parentGameObjectOfSnake.transform.childCount <= 0 || GameManager.instance.is_gameover == true)
            {
                return;
            }
            timer = 0;
            clicked = false;

            counterOfScore = 0;
            multiply_score = 1;
            is_fantastic = is_amazing = is_awesome = false;

        }


    }

    private IEnumerator shootTheBall()
    {
        AudioManager.instance.PlayBallShootSound(Sounds.ballshoot);
        float time = 0;
        // The target is fixed from the chain's position at the start, 0.3 higher, matching the
        // spacing used in setpositionOfSnakeballz.
        Vector3 p2 = new Vector3(0, parentGameObjectOfSnake.localPosition.y + 0.3f, 0);

        // The head is the first child of the object named SnakePlayer. Reparenting it to
        // tempCollectedBallz below takes it out of that list, so the next call picks the following
        // ball.
        playerball = GameObject.Find("SnakePlayer").transform.GetChild(0).gameObject;

        Vector3 target_pos = Camera.main.transform.position;
        // The impulse points from the ball toward the main camera's position. z is cleared so the
        // push stays in the 2D plane.
        Vector3 direction = (target_pos - playerball.transform.position).normalized;
        direction.z = 0;
        playerball.GetComponent<Rigidbody2D>().AddForce(direction * speed * 1.25f, ForceMode2D.Impulse);
        playerball.transform.SetParent(tempCollectedBallz.transform);

        while (time < 0.1f)
        {
            parentGameObjectOfSnake.localPosition = Vector3.Lerp(parentGameObjectOfSnake.localPosition, p2, Time.deltaTime * 5f); 
            // time advances ten times faster than real time, so this loop ends after about 0.01
            // seconds, usually a frame or two. The line after it snaps the chain exactly onto p2.
            time += Time.deltaTime*10;
            yield return null;
        }

        parentGameObjectOfSnake.localPosition = p2;
    
        yield return null;

    }

}
