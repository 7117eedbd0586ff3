using System.Collections;
using UnityEngine;

/// <summary>
/// The effects on the cleared level's main circle: a pulse, then a shrink that hands on to the
/// camera's move to the next pattern.
/// </summary>
public class TestCircleEffect : MonoBehaviour
{
    public static TestCircleEffect instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Scales the main circle up to 1.2 times its size and back in about half a second.
    /// </summary>
    public IEnumerator ZoomInZoomOutEffect()
    {
        Transform circle = Levels.instance.mainCircle.transform;
        Vector3 size = circle.localScale;
        float time = 0f;
        while (time < 1f)
        {
            circle.localScale = size * (1f + 0.2f * (1f - Mathf.Abs(time * 2f - 1f)));
            time += Time.deltaTime * 2;
            yield return null;
        }
        circle.localScale = size;
    }

    /// <summary>
    /// Shrinks the main circle away in about half a second, opens the checkpoint panel when a
    /// checkpoint was reached, then starts the camera's move.
    /// </summary>
    public IEnumerator ZoomOutEffect()
    {
        Transform circle = Levels.instance.mainCircle.transform;
        Vector3 size = circle.localScale;
        float time = 0f;
        while (time < 1f)
        {
            circle.localScale = Vector3.Lerp(size, Vector3.zero, time);
            time += Time.deltaTime * 2;
            yield return null;
        }
        circle.localScale = Vector3.zero;
        if (LevelManager.instance.is_checkpoint_reached)
        {
            UIManager.instance.UpdateGameDataOnSaveCheckpoint();
        }
        StartCoroutine(CameraFollow.instance.cameraFollowPositionTocenter());
    }
}
