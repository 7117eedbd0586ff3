/*
 * Handles one snake ball's contacts with the rings after it is shot. Hitting a RingCollider ends
 * the game. Leaving a NearlyMiss trigger doubles this ball's score. Leaving a RingGapCollider
 * counts the ball as passed: it is moved under CollectedSnakeBallz, and changeLayer scores it and
 * may complete the level.
 */
using System;
using UnityEngine;
public class SnakeBallManager : MonoBehaviour
{
    public static SnakeBallManager instance;
    public GameObject collectedBallz;
    public GameObject snakeballzText;
    public bool in_ringcollider;

    public GameObject current_score_text;
    public int nearMissMultiplier;


    void Awake()
    {
        // Every ball sets the static instance, so it refers to whichever ball woke last.
        instance = this;
        collectedBallz = GameObject.Find("CollectedSnakeBallz");
        snakeballzText = GameObject.Find("SnakeBallzText");
        current_score_text = GameObject.Find("ScoreText");
        nearMissMultiplier = 1;
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The game-over and level-complete checks let only the first hit end the game. With
        // internet the revive flow starts; without it, the game-over flow starts.
        if (collision.transform.CompareTag("RingCollider") && GameManager.instance.is_gameover == false && GameManager.instance.is_levelcomplete == false)
        {
            AudioManager.instance.PlaySound(Sounds.obstacleHit);
            print("GameOver");
            NativeSharing.instance.Screenshot(true);
            AudioManager.instance.awesomeAudioSource.volume = 0;
            AudioManager.instance.amazingAudioSource.volume = 0;
            AudioManager.instance.fantasticAudioSource.volume = 0;
            GameManager.instance.is_gameover = true;
            GameManager.instance.SpawnBallParticles(gameObject.transform);
            if (AppQuit.instance.is_internet_on == true)
            {
                print("internet on gameover..." + AppQuit.instance.is_internet_on);
                StartCoroutine(GameManager.instance.RevivePlayer());
            }
            else if (AppQuit.instance.is_internet_on == false)
            {
                StartCoroutine(GameManager.instance.GameOver());
            }

        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
 
        if(collision.transform.CompareTag("NearlyMiss") && GameManager.instance.is_gameover == false && GameManager.instance.is_levelcomplete == false)
        {
            // Applies only to this ball's score and stays 2 for it.
            nearMissMultiplier = 2;
            StartCoroutine(UIManager.instance.moveNearlyMissText());
        }



        if (collision.transform.CompareTag("RingGapCollider") && GameManager.instance.is_gameover == false && GameManager.instance.is_levelcomplete == false)
        {
            transform.SetParent(collectedBallz.transform);
            // Removing all constraints lets the ball move and rotate freely under gravity.
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            changeLayer();
        }
    }

    public void changeLayer()
    {
        // Layer 0 is Unity's Default layer. Physics2D.gravity is global, so each passed ball
        // resets gravity for every body to 9.81, pointing from the first level toward the camera.
        gameObject.layer = 0;
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        GameObject level = LevelCreationManager.instance.level_list[0].gameObject;
        Vector3 gravityUpLocalPos = Camera.main.transform.localPosition;
        Vector3 levelLocalPos = level.transform.localPosition;
        Vector3 direction = (gravityUpLocalPos - levelLocalPos).normalized;
        Physics2D.gravity = direction * 9.81f;

        GetComponent<Rigidbody2D>().mass = 0f;

        gameObject.tag = "Ball";

        LevelManager.instance.total_ball_of_perticular_level--;

        // Example: a per-ball score of 5 with combo factor 3 and a near miss gives 5 × 3 × 2 = 30
        // points.
        GameManager.instance.current_score = GameManager.instance.current_score + (Prefs.perBallScore * PlayerManager.instance.multiply_score * nearMissMultiplier);

        if (Prefs.highScore < GameManager.instance.current_score)
        {
            // The screenshot is taken only once per game, and only while isPlayingFirstTime is 1.
            if (Prefs.isPlayingFirstTime.Equals(1) && GameManager.instance.is_highscore.Equals(false))
            {
                NativeSharing.instance.Screenshot(false);
                GameManager.instance.is_highscore = true;
            }
            Prefs.highScore = GameManager.instance.current_score;
            LeaderboardHandler.AddScoreToLeaderboard(LeaderboardHandler.leaderboardID, Prefs.highScore);
        }

        UIManager.instance.UpdateGamePlayData();
       

        // The level completes when the remaining count reaches exactly 0.
        if (LevelManager.instance.total_ball_of_perticular_level.Equals(0))
        {
            StartCoroutine(GameManager.instance.LevelComplete());
        }

    }

}
