/*
 * Animates a coin sprite that, 0.1 s after spawning, flies along a curve from its spawn point to a
 * spot near the bottom-right of the view. It grows as it goes, then plays the collect sound and
 * destroys itself. Curver samples the path, and iTween places the coin on it each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinCollectionAnimation : MonoBehaviour
{
    public int coinAmount;
    [SerializeField]
    private Transform coinStartPos;
    private Vector3 targetPos;
    public AnimationCurve curve;
    private Vector3 midPos;
    private float duration;
    private float elapsed;
    private float tempMid;
    private Vector3[] coinPoint = new Vector3[3];

    private void Awake()
    {
        coinStartPos = transform;
        targetPos = Camera.main.ViewportToWorldPoint(new Vector3(0.925f, 0.05f, 10f));
        // Calling CancelInvoked within this 0.1 s stops the flight before it starts.
        Invoke("Play", 0.1f);
    }

    public void CancelInvoked()
    {
        CancelInvoke("Play");
    }

    public void Play()
    {
        tempMid = (targetPos.y + coinStartPos.position.y) / 2;
        // The middle control point sits 1 unit left of the target, halfway up between start and
        // target, which bends the path.
        midPos = new Vector3(targetPos.x - 1, tempMid, 0f);

        coinPoint[0] = coinStartPos.position;
        coinPoint[1] = midPos;
        coinPoint[2] = new Vector3(targetPos.x, targetPos.y, 0);

        // Three points at smoothness 10 give 29 segments, so 30 samples.
        StartCoroutine(Move(Curver.MakeSmoothCurve(coinPoint, 10)));
    }

    IEnumerator Move(Vector3[] trackPoint)
    {
        duration = 1f;
        elapsed = 0;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Here Map is a clamped identity from 0..1 to 0..1. The AnimationCurve reshapes that
            // progress, and the clamp keeps the last frame, where elapsed passes duration, at the
            // path's end.
            iTween.PutOnPath(gameObject, trackPoint, curve.Evaluate(Map(0f, duration, 0f, 1f, elapsed / duration)));
            transform.localScale = Vector2.Lerp(new Vector2(0.1f, 0.1f), new Vector2(0.3f, 0.3f), elapsed / duration);
            yield return null;
        }
        AudioManager.instance.PlaySound(Sounds.coinCollect);
        Destroy(this.gameObject);

        yield return null;
    }

    /// <summary>
    /// Rescales val from one range to another, clamped. For example, Map(0, 10, 0, 100, 5) gives
    /// 50, and 12 gives 100.
    /// </summary>
    public static float Map(float current1, float current2, float target1, float target2, float val)
    {
        return Mathf.Lerp(target1, target2, Mathf.InverseLerp(current1, current2, val));
    } 
}


public class Curver
{
    /// <summary>
    /// Evaluates the Bezier curve whose control points are all the inputs, by repeated linear
    /// interpolation. With no points, the capacity is -1 and the List constructor throws.
    /// </summary>
    public static Vector3[] MakeSmoothCurve(Vector3[] arrayToCurve, float smoothness)
    {
        List<Vector3> pointsList;
        List<Vector3> curvedPoints;
        int pointsLength = 0;
        int curvedLength = 0;

        if (smoothness < 1.0f) smoothness = 1.0f;

        pointsLength = arrayToCurve.Length;

        curvedLength = (pointsLength * Mathf.RoundToInt(smoothness)) - 1;
        curvedPoints = new List<Vector3>(curvedLength);

        float t = 0.0f;
        for (int pointInTimeOnCurve = 0; pointInTimeOnCurve < curvedLength + 1; pointInTimeOnCurve++)
        {
            t = Mathf.InverseLerp(0, curvedLength, pointInTimeOnCurve);

            pointsList = new List<Vector3>(arrayToCurve);

            for (int j = pointsLength - 1; j > 0; j--)
            {
                for (int i = 0; i < j; i++)
                {
                    pointsList[i] = (1 - t) * pointsList[i] + t * pointsList[i + 1];
                }
            }

            curvedPoints.Add(pointsList[0]);
        }

        return (curvedPoints.ToArray());
    }
}
