/*
 * Rotates one ring group of the current level. Awake reads either the inner-ring or outer-ring
 * settings from LevelManager, chosen by the object's name: a speed and a pattern number. Update
 * then asks iTween each frame to rotate the object one turn, with the direction, easing and loop
 * style that the pattern number selects.
 */
using UnityEngine;

public class PatternScript : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Each instance overwrites this in Awake, so it points to the last ring group that woke.
    /// </summary>
    public static PatternScript instance;
    public int pattern_random_number;
    public int pattern_random_number_innerRing;
    public int pattern_random_number_outerRing;

    public float rotateSpeed_for_innerRing;
    public float rotateSpeed_for_outerRing;
    public float rotate_speed;
    #endregion
    #region METHODS

    void Awake()
    {
        instance = this;
        if (transform.name.Equals("InnerRings"))
        {
            rotateSpeed_for_innerRing = LevelManager.instance.speed_of_pattern_innerCircle;
            rotate_speed = rotateSpeed_for_innerRing;
            pattern_random_number_innerRing = LevelManager.instance.random_number_for_innerRing;
            pattern_random_number = pattern_random_number_innerRing;
            // Pattern numbers above 4, such as the eased cases 5 to 8, get half speed; for
            // example, 40 becomes 20.
            if (pattern_random_number > 4)
            {
                rotate_speed = rotate_speed / 2;
            }
        }
        else if (transform.name.Equals("OuterRings"))
        {
            rotateSpeed_for_outerRing = LevelManager.instance.speed_of_pattern_outerCircle;
            rotate_speed = rotateSpeed_for_outerRing;
            pattern_random_number_outerRing = LevelManager.instance.random_number_for_OuterRing;
            pattern_random_number = pattern_random_number_outerRing;
            if (pattern_random_number > 4)
            {
                rotate_speed = rotate_speed / 2;
            }
        }
        else
        {
            // With any other name, no speed or pattern is read from LevelManager.
            print("something went wrong");
        }
    }

    void Update()
    {
        // Stops queuing rotations once the game is over or the level is complete.
        if (GameManager.instance.is_gameover || GameManager.instance.is_levelcomplete)
        {
            return;
        }
        // Cases 1 and 2 loop linearly in positive and negative z, and 3 and 4 ping-pong linearly.
        // Cases 5 to 8 use easeInOutBack: 5 and 7 loop, 6 and 8 ping-pong. Any other number queues
        // no rotation.
        switch (pattern_random_number)
        {
            case 1:
                iTween.RotateBy(gameObject, iTween.Hash("z", 1f, "speed", rotate_speed, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
            break;

            case 2:
                iTween.RotateBy(gameObject, iTween.Hash("z", -1f, "speed", rotate_speed, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
            break;

            case 3:
                iTween.RotateBy(gameObject, iTween.Hash("z", 1f, "speed", rotate_speed, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            break;

            case 4:
                iTween.RotateBy(gameObject, iTween.Hash("z", -1f, "speed", rotate_speed, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            break;

            case 5:
                iTween.RotateBy(gameObject, iTween.Hash("z", 1f, "speed", rotate_speed, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.loop));
            break;

            case 6:
                iTween.RotateBy(gameObject, iTween.Hash("z", -1f, "speed", rotate_speed, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong));
            break;

            case 7:
                iTween.RotateBy(gameObject, iTween.Hash("z", -1f, "speed", rotate_speed, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.loop));
            break;

            case 8:
                iTween.RotateBy(gameObject, iTween.Hash("z", 1f, "speed", rotate_speed, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong));
            break;

        }
    }
    #endregion
}
