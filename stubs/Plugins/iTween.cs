// Stands in for the iTween plug-in: PutOnPath, and RotateBy about z, eased, looped or ping-ponged.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutBack
    }

    public enum LoopType
    {
        loop,
        pingPong
    }

    float startAngle, turn, duration, percent;
    int direction = 1;
    EaseType easeType;
    LoopType loopType;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Turns the object about z by "z" whole turns at "speed" degrees a second. While a tween runs
    /// on the object, further calls are ignored.
    /// </summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        if (target.GetComponent<iTween>() != null)
        {
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.turn = 360f * Convert.ToSingle(args["z"]);
        tween.duration = Math.Abs(tween.turn) / Convert.ToSingle(args["speed"]);
        tween.easeType = (EaseType)args["easeType"];
        tween.loopType = (LoopType)args["loopType"];
        tween.startAngle = target.transform.localEulerAngles.z;
    }

    /// <summary>
    /// Places the object at that fraction of the path's length: 0 at the first point, 1 at the
    /// last.
    /// </summary>
    public static void PutOnPath(GameObject target, Vector3[] path, float percent)
    {
        float length = 0f;
        for (int i = 1; i < path.Length; i++)
        {
            length += Vector3.Distance(path[i - 1], path[i]);
        }
        float left = Mathf.Clamp01(percent) * length;
        for (int i = 1; i < path.Length; i++)
        {
            float step = Vector3.Distance(path[i - 1], path[i]);
            if (left <= step || i == path.Length - 1)
            {
                target.transform.position = Vector3.Lerp(path[i - 1], path[i], step > 0f ? left / step : 1f);
                return;
            }
            left -= step;
        }
        target.transform.position = path[0];
    }

    void Update()
    {
        percent += direction * Time.deltaTime / duration;
        if (percent >= 1f || percent <= 0f)
        {
            if (loopType == LoopType.loop)
            {
                percent -= 1f;
            }
            else
            {
                percent = Mathf.Clamp01(percent);
                direction = -direction;
            }
        }
        Vector3 angles = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(angles.x, angles.y, startAngle + turn * Ease(percent));
    }

    float Ease(float t)
    {
        if (easeType == EaseType.linear)
        {
            return t;
        }
        // Backs off a little before starting and overshoots a little before settling.
        const float back = 1.70158f * 1.525f;
        t *= 2f;
        if (t < 1f)
        {
            return 0.5f * t * t * ((back + 1f) * t - back);
        }
        t -= 2f;
        return 0.5f * (t * t * ((back + 1f) * t + back) + 2f);
    }
}
