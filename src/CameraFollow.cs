/*
 * Moves the camera, and the player root with it, from a finished level to the next one.
 * cameraFollowPositionTocenter is the entry point. When direction_of_level is nonzero, it
 * recentres the camera, CameraFollowRotationIenum then turns it to targetDir, and
 * CameraFollowPositionIenum glides it onward. When the direction is zero, it goes straight to the
 * glide. Each step starts the next one, and the end of the glide swaps in the new level, snake and
 * UI. The vector fields hold each leg's endpoints, and ResetCameraValuesAfterGameOver zeroes them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    #region VARIABLES
    public static CameraFollow instance;
    public Transform WorldSnakePlayer;
    public Transform CollectedSnakeBallz;
    public Transform TempCollectedSnakeBallz;
    public GameObject WorldLevelPatterns;
    public GameObject snake_move_parentobj;
    public Transform parent_snake_move_obj;
    public Vector3 d1;
    public Vector3 p1;
    public Vector3 p2;
    public Vector3 p3_end_pos;
    public Vector3 p1_first;
    public Vector3 p2_first;
    public Transform whiteLayer;
    public Transform parentCheckPointParticle;
    public Camera mainCamera;
    #endregion
    #region METHODS
    void Awake()
    {
        instance = this;
    }
    public IEnumerator cameraFollowPositionTocenter()
    {
        if (!LevelCreationManager.instance.direction_of_level.Equals(0))
        {
            float time = 0f;
            p1_first = transform.position;
            // The target is the point at 50% of the view's width and 65% of its height. The snake
            // starts moving alongside this move, and the lerp lasts 0.5 s because time grows by
            // twice deltaTime.
            p2_first = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.65f, 0));
            StartCoroutine(Snake360.instance.MoveSnake());
            while (time < 1)
            {
                transform.position = Vector3.Lerp(p1_first, p2_first, time);
                time += Time.deltaTime * 2;
                yield return null;
            }

            transform.position = p2_first;
            StartCoroutine(CameraFollowRotationIenum());
        }
        else
        {
            StartCoroutine(Snake360.instance.MoveSnake());
            StartCoroutine(CameraFollowPositionIenum());
        }
    }

    IEnumerator CameraFollowRotationIenum()
    {
        // Waits one frame before reading transform.up, so the turn starts from the pose left after
        // the recentring snap.
        yield return null;
        if (!LevelCreationManager.instance.direction_of_level.Equals(0))
        {
            float duration = 0f;
            d1 = transform.up;
            Debug.DrawRay(d1, LevelCreationManager.instance.targetDir * 15f, Color.red, 5);
            while (duration < 1f)
            {
                transform.up = Vector3.Lerp(d1, LevelCreationManager.instance.targetDir, duration);
                duration += Time.deltaTime * 2;
                yield return null;
            }
            // Snaps exactly to targetDir, because the loop stops short of 1. The player root then
            // copies the camera's angles so both face the same way.
            transform.up = LevelCreationManager.instance.targetDir;
            WorldSnakePlayer.localEulerAngles = transform.localEulerAngles;
            StartCoroutine(CameraFollowPositionIenum());
        }
        else
        {
            StartCoroutine(CameraFollowPositionIenum());
        }
    }
    
    IEnumerator CameraFollowPositionIenum()
    {
        float time = 0f;
        float speed = 0f;
        p1 = transform.position;
        p2 = LevelCreationManager.instance.nextLvlPos;
        p2.z = p1.z;
        Vector3 dir = (p2 - p1).normalized;
        // The end point stops camOffset short of the next level along the travel line. For
        // example, p1 (0,0), p2 (0,10) and camOffset 3 give (0,7). z was copied from p1, so the
        // camera keeps its depth.
        p3_end_pos = p2 + dir * LevelCreationManager.instance.camOffset * -1f;
        // Speed 2 makes the glide last 0.5 s after a turn; speed 1 makes it last 1 s.
        if (!LevelCreationManager.instance.direction_of_level.Equals(0))
        {
            speed = 2f;
        }
        else
        {
            speed = 1f;
        }
        Debug.DrawRay(p1, dir * 15f, Color.yellow, 5);

        while (time < 1)
        {
            transform.position = Vector3.Lerp(p1, p3_end_pos, time);
            time += Time.deltaTime * speed;
            yield return null;
        }
        transform.position = p3_end_pos;
        // The player root moves to the end point but is flattened to z 0.
        WorldSnakePlayer.position = p3_end_pos;
        WorldSnakePlayer.position = new Vector3(WorldSnakePlayer.position.x, WorldSnakePlayer.position.y, 0f);
        whiteLayer.position = new Vector3(transform.position.x, transform.position.y, 0f);
        // The oldest pattern object and the first level_list entry are dropped together, which
        // keeps the two in step.
        Destroy(WorldLevelPatterns.transform.GetChild(0).gameObject);
        LevelCreationManager.instance.level_list.RemoveAt(0);
        // The snake parent goes to the next level's position, raised 1.5 on local y, and takes the
        // camera's angles before the new snake is spawned.
        parent_snake_move_obj.transform.localPosition = LevelCreationManager.instance.nextLvlPos;
        parent_snake_move_obj.localPosition = new Vector3(parent_snake_move_obj.localPosition.x, parent_snake_move_obj.localPosition.y + 1.5f, parent_snake_move_obj.localPosition.z);
        parent_snake_move_obj.transform.localEulerAngles = transform.localEulerAngles;

        GameManager.instance.InstantiateSnake();
        UIManager.instance.UpdateGamePlayLevelTextUI();
        UIManager.instance.UpdateDataOfSubLevels();

        int starParticleChildCount = LevelManager.instance.starParticle.transform.childCount;
        var starParticleTransform = LevelManager.instance.starParticle.transform;

        // Destroy takes effect at the end of the frame, so indexing by i still reaches every child
        // during the loop.
        for (int i = 0; i < starParticleChildCount; i++)
        {
            Destroy(starParticleTransform.GetChild(i).gameObject);
        }
    }
    
    /// <summary>
    /// Puts the camera back at (0,-1.5,-10) and the player root at (0,-1.5,0), both unrotated, and
    /// sets first_time_creation back to true.
    /// </summary>
    public void ResetCameraValuesAfterGameOver()
    {
        mainCamera.transform.position = new Vector3(0f, -1.5f, -10f);
        mainCamera.transform.rotation = Quaternion.identity;
        WorldSnakePlayer.position = new Vector3(0f, -1.5f, 0f);
        WorldSnakePlayer.rotation = Quaternion.identity;
        parent_snake_move_obj.position = Vector3.zero;
        parentCheckPointParticle.position = Vector3.zero;

        d1 = Vector3.zero;
        p1 = Vector3.zero;
        p2 = Vector3.zero;
        p3_end_pos = Vector3.zero;
        p1_first = Vector3.zero;
        p2_first = Vector3.zero;
        whiteLayer.position = Vector3.zero;
        LevelCreationManager.instance.first_time_creation = true;
    }
    #endregion
}
