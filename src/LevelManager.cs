/*
 * Holds level progression and per-level difficulty. Each level has sub-levels, and finishing the
 * third one is a checkpoint that advances the level, saves it in Prefs and plays checkpoint
 * effects. setTotalBallzAccordingToLevel sets ball count, ring rotation speeds and ring random
 * numbers from the current level. It runs again after loading, resetting, reviving and each
 * finished sub-level. GameManager drives this class through LevelComplete, ResetLevelvalues and
 * setTotalBallzAccordingToLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;
    public int current_level=1;
    public int current_sub_level=1;

    /// <summary>
    /// Balls for the current sub-level, copied from total_ball_of_perticular_level; GameManager
    /// uses it to grade particle colours.
    /// </summary>
    public int total_ball;
    public int total_ball_of_perticular_level = 20;

    public int speed_of_pattern_innerCircle = 60;
    public int speed_of_pattern_outerCircle = 60;

    public int random_number_for_innerRing = 1;
    public int random_number_for_OuterRing = 1;

    /// <summary>
    /// Added to Prefs.perBallScore at each checkpoint whose level is a multiple of
    /// score_increment_value_per_level.
    /// </summary>
    public int score_increment_value = 5;
    public int score_increment_value_per_level = 5;
    /// <summary>
    /// Checkpoints on levels divisible by this value open the rate-us popup.
    /// </summary>
    public int rateUsPopUpCome_per_level_value = 10;
    public bool is_checkpoint_reached;
    public GameObject checkPointParticle;
    public GameObject parentCheckPointGameObject;

    public GameObject waveParticlePrefab;
    public GameObject starparticleprefab;
    public GameObject checkpointDotPaticlePrefab;
    public GameObject backgroundCanvas;

    public GameObject starParticle;
    public GameObject fairydust_particle_prefab;
    public GameObject megido_particle_prefab;
    void Awake()
    {
        instance = this;
        print("Prefs.currentLevel.." + Prefs.currentLevel);
        print("prefs.sublevel......" + Prefs.currentSubLevel);
    }

    private void Start()
    {
        SetLevelValues();
    }


    /// <summary>
    /// Loads the level from Prefs and always restarts at sub-level 1, then refreshes the level text
    /// and difficulty.
    /// </summary>
    public void SetLevelValues()
    {
        current_level = Prefs.currentLevel;
       Prefs. currentSubLevel = 1;
        current_sub_level = Prefs.currentSubLevel;

        print("setlevel value...." + current_level);
        UIManager.instance.UpdateGamePlayLevelTextUI();
        setTotalBallzAccordingToLevel();
    }
    public void ResetLevelvalues()
    {
        print("reset current_level..."  + Prefs.currentLevel);
        current_level = Prefs.currentLevel;
        Prefs.currentSubLevel = 1;
       
        current_sub_level = Prefs.currentSubLevel;



        print("setlevel value...." + current_level);

        // This reset also zeroes the running score, which SetLevelValues does not.
        GameManager.instance.current_score = 0;
        setTotalBallzAccordingToLevel();
    }
    /// <summary>
    /// Chosen by bands of current_level. Int Random.Range excludes the max, so level 5 gets inner
    /// speed 55 to 64, outer speed 65 to 74, inner ring number 1 to 3, and outer ring number always
    /// 5. Levels 11 and up always get 50 balls.
    /// </summary>
    public void setTotalBallzAccordingToLevel()
    {

        if (current_level <= 3)
        {
            total_ball_of_perticular_level = 30;
            total_ball = total_ball_of_perticular_level;
            speed_of_pattern_innerCircle = Random.Range(45, 55);
            speed_of_pattern_outerCircle = Random.Range(65, 75);
            random_number_for_innerRing = Random.Range(1, 6);
            random_number_for_OuterRing = Random.Range(3, 6);
        }
        else if(current_level>3 && current_level <= 10)
        {
            total_ball_of_perticular_level = 40;
            total_ball = total_ball_of_perticular_level;
            speed_of_pattern_innerCircle = Random.Range(55, 65);
            speed_of_pattern_outerCircle = Random.Range(65, 75);
            random_number_for_innerRing = Random.Range(1, 4);
            random_number_for_OuterRing = Random.Range(5, 6);
        }

        else if (current_level > 10 && current_level <= 15)
        {
            total_ball_of_perticular_level = 50;
            total_ball = total_ball_of_perticular_level;
            speed_of_pattern_innerCircle = Random.Range(55, 65);
            speed_of_pattern_outerCircle = Random.Range(70, 75);
            random_number_for_innerRing = Random.Range(3, 6);
            random_number_for_OuterRing = Random.Range(5, 8);
        }
        else if (current_level > 15 && current_level <= 20)
        {
            total_ball_of_perticular_level = 50;
            total_ball = total_ball_of_perticular_level;
            speed_of_pattern_innerCircle = Random.Range(65, 75);
            speed_of_pattern_outerCircle = Random.Range(75, 85);
            random_number_for_innerRing = Random.Range(3, 8);
            random_number_for_OuterRing = Random.Range(3, 8);
        }
        else if (current_level > 20 && current_level <= 25)
        {
            total_ball_of_perticular_level = 50;
            total_ball = total_ball_of_perticular_level;
            speed_of_pattern_innerCircle = Random.Range(65, 85);
            speed_of_pattern_outerCircle = Random.Range(75, 85);
            random_number_for_innerRing = Random.Range(3, 8);
            random_number_for_OuterRing = Random.Range(1, 8);
        }
        else
        {
            total_ball_of_perticular_level = 50;
            total_ball = total_ball_of_perticular_level;
            speed_of_pattern_innerCircle = Random.Range(65, 85);
            speed_of_pattern_outerCircle = Random.Range(80, 85);
            random_number_for_innerRing = Random.Range(3, 8);
            random_number_for_OuterRing = Random.Range(5, 8);
        }
       

    }
    /// <summary>
    /// saveCheckPoint reads the sub-level before it is incremented. Sub-levels 1 and 2 just
    /// advance. At 3, saveCheckPoint sets it to 0, so the increment here starts the new level at
    /// sub-level 1, and the difficulty is then recomputed for the new level.
    /// </summary>
    public void LevelComplete()
    {
        saveCheckPoint();
       
        current_sub_level++;
        Prefs.currentSubLevel = current_sub_level;
        setTotalBallzAccordingToLevel();
    }


    public void showLinesEffect()
    {
        
    }

    public void showBlastParticleEffect()
    {
        // The 20 star particles are parented to starParticle and are not destroyed here.
        for (int i = 0; i < 20; i++)
        {
            Instantiate(starparticleprefab, starParticle.transform);
        }
    }

    public IEnumerator showWaveEffect()
    {
        // The wave is placed on, and parented to, the first pattern in
        // LevelCreationManager.level_list.
        Instantiate(waveParticlePrefab, LevelCreationManager.instance.level_list[0].transform.position, Quaternion.identity, LevelCreationManager.instance.level_list[0].transform);

        yield return null;
    }

    public  void  showCheckPointEffect()
    {
        
        GameObject particle1= Instantiate(megido_particle_prefab,backgroundCanvas.transform);
        GameObject particle2 = Instantiate(fairydust_particle_prefab, backgroundCanvas.transform);


        // Both checkpoint particles are removed after 3.5 seconds.
        Destroy(particle1, 3.5f);
        Destroy(particle2, 3.5f);

        

    }


    public void saveCheckPoint()
    {
        if (current_sub_level == 3)
        {
            AudioManager.instance.PlaySound(Sounds.checkPointReached);
            is_checkpoint_reached = true;
            showCheckPointEffect();
            StartCoroutine(UIManager.instance.moveLevelCompleteText());
            UIManager.instance.ResetSubLevelImages();
            print("current level..." + Prefs.currentLevel);
            print("perballscore..." + Prefs.perBallScore);
            print("ratus popiup.." + rateUsPopUpCome_per_level_value);
            // Uses the level being finished, before the increment below; with the defaults,
            // finishing level 10 adds 5 to perBallScore and opens the rate-us popup.
            if (Prefs.currentLevel % score_increment_value_per_level == 0)
            {
                Prefs.perBallScore = Prefs.perBallScore + score_increment_value;
                print("in change perballscore..." + Prefs.perBallScore);
            }

            if (Prefs.currentLevel % rateUsPopUpCome_per_level_value ==0)
            {
                print("in current level popUp.....................");
                ShowRateUsPopUp();

            }

           
            // The checkpoint counter chooses the background index in
            // setvaluesAfterCheckpointReached and GameManager.Start.
            Prefs.counterOfCheckPoint = Prefs.counterOfCheckPoint + 1;
            current_level++;
            Prefs.currentLevel = current_level;
            current_sub_level = 0;
            Prefs.currentSubLevel = current_sub_level;
            Prefs.currentLife = 2;
            UIManager.instance.ReviveLifeText.text = Prefs.currentLife.ToString();
            setvaluesAfterCheckpointReached();
        }
        else
        {
            AudioManager.instance.PlaySound(Sounds.levelComplete);
            is_checkpoint_reached = false;
            StartCoroutine(showWaveEffect());
            showBlastParticleEffect();
        }
    }

    public void ShowRateUsPopUp()
    {
        // Shown only while the player has not rated and the device is online.
        if (Prefs.rateUs.Equals(0) && AppQuit.instance.is_internet_on)
        {
            print("show rate us popup..............");
            StartCoroutine(UIManager.instance.OpenRateUsPopUp());
        }
    }

    public void setvaluesAfterCheckpointReached()
    {
        // Same modulo as GameManager.Start; with 5 obstacle colours, a counter of 6 gives index 1.
        int current_background_image = Prefs.counterOfCheckPoint % Levels.instance.color_of_obstacle_list.Count;
        StartCoroutine(Levels.instance.changeBackGroundAfterCheckPoint(current_background_image));


    }

}
