// Stands in for the iTween plug-in: PutOnPath only.
using UnityEngine;

public class iTween
{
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
}
