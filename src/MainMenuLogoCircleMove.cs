/*
 * Spins the menu logo: every third frame it asks iTween to rotate it one negative-z turn at speed
 * 80, eased and ping-ponging.
 */
using UnityEngine;

public class MainMenuLogoCircleMove : MonoBehaviour
{

    private int rotate_speed = 80;
    private int interval = 3;

    private void Update()
    {
        if (Time.frameCount % interval == 0)
        {
            iTween.RotateBy(gameObject, iTween.Hash("z", -1f, "speed", rotate_speed, "easeType", iTween.EaseType.easeInOutBack, "loopType", iTween.LoopType.pingPong));
        }
    }
}
