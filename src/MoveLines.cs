/*
 * Loops a set of lines: each one slides along its up direction, then all snap back to local zero
 * and the cycle restarts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveLines : MonoBehaviour
{
    public GameObject line;
    public static MoveLines instance;
    public List<GameObject> lines_list = new List<GameObject>();

    private void Awake()
    {
        instance = this;
        moveLines();
    }

    public void moveLines()
    {
        StartCoroutine(moveLinesIenum());
    }

    IEnumerator moveLinesIenum()
    {
        float time = 0f;
        float speed = 5f;

        int count = lines_list.Count;
        while (time < 4f)
        {
            for (int i = 0; i < count; i++)
            {
                lines_list[i].transform.localPosition += lines_list[i].transform.up * Time.deltaTime * speed;
            }
            // time grows at five times deltaTime, so a cycle ends after 0.8 s with each line moved
            // about 4 units.
            time += Time.deltaTime * speed;
            yield return null;
        }
        for (int i = 0; i < count; i++)
        {
            lines_list[i].transform.localPosition = Vector3.zero;
        }
        // Starts a fresh copy of this coroutine, so the cycle repeats while the object stays
        // active.
        StartCoroutine(moveLinesIenum());
        yield return null;
    }
}
