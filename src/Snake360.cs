using System.Collections;
using UnityEngine;

/// <summary>
/// The snake that travels from the cleared level to the next one while the camera moves.
/// </summary>
public class Snake360 : MonoBehaviour
{
    public static Snake360 instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Moves to nextLvlPos turning one whole turn about z, over the camera's travel time: about
    /// 1.5 s when the camera recentres and turns first, 1 s when it goes straight up.
    /// </summary>
    public IEnumerator MoveSnake()
    {
        float time = 0f;
        float speed = 1f;
        if (!LevelCreationManager.instance.direction_of_level.Equals(0))
        {
            speed = 2f / 3f;
        }
        Vector3 startPos = transform.position;
        while (time < 1)
        {
            transform.position = Vector3.Lerp(startPos, LevelCreationManager.instance.nextLvlPos, time);
            transform.localEulerAngles = new Vector3(0f, 0f, 360f * time);
            time += Time.deltaTime * speed;
            yield return null;
        }
    }
}
