/*
 * Colours a newly built level and crossfades the background at checkpoints.
 * GenerateLevelWithColors walks a fixed child layout in the level prefab and paints the circles
 * and ring segments with one colour from color_of_obstacle_list. changeBackGroundAfterCheckPoint
 * fades the next background image in, hands its sprite to the current image, then hides the next
 * image and loads the following sprite into it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Levels : MonoBehaviour
{
    #region VARIABLES
    public static Levels instance;
    public List<Color> color_of_obstacle_list = new List<Color>();        // List of obtsacle colors
    public List<Sprite> background_image_list = new List<Sprite>();    //List of background sprites
    public GameObject mainCircle, outerCircle, innerCircle, outerRing, innerRing;
    public List <GameObject> outerRingChildren = new List<GameObject>();
    public List<GameObject> innerRingChildren = new List<GameObject>();
    private int outerRingChildCount;
    private int innerRingChildCount;
    public GameObject currentCheckPointImageObj, nextCheckPointImageObj;  
    private float duration = 4f;
    private float time;

    #endregion

    #region METHODS
    void Awake()
    {
        instance = this;
    }

    public void GenerateLevelWithColors(GameObject levelPrefab, int index_of_obstacle_color)
    {
        // Expected layout: the prefab's child 0, then its child 0, is the main circle. The main
        // circle holds the outer circle at index 0 and the inner circle at index 1, and each
        // circle's child 0 is its ring. A missing child makes GetChild throw.
        mainCircle = levelPrefab.transform.GetChild(0).GetChild(0).gameObject;
        outerCircle = mainCircle.transform.GetChild(0).gameObject;
        innerCircle = mainCircle.transform.GetChild(1).gameObject;
        outerRing = outerCircle.transform.GetChild(0).gameObject;
        innerRing = innerCircle.transform.GetChild(0).gameObject;
        
        // index_of_obstacle_color must be valid for color_of_obstacle_list. The same index also
        // goes to the UI font colour.
        outerCircle.GetComponent<SpriteRenderer>().color = color_of_obstacle_list[index_of_obstacle_color];
        innerCircle.GetComponent<SpriteRenderer>().color = color_of_obstacle_list[index_of_obstacle_color];
        
        outerRingChildCount = outerRing.transform.childCount;
        innerRingChildCount = innerRing.transform.childCount;

        if (outerRingChildCount > 0)
        {
            for (int i = 0; i < outerRingChildCount; i++)
            {
                // Children are appended to the list field, and the foreach then colours every
                // entry in that list.
                outerRingChildren.Add(outerRing.transform.GetChild(i).gameObject);
            }
            foreach (GameObject rings in outerRingChildren)
            {
                rings.GetComponent<SpriteRenderer>().color = color_of_obstacle_list[index_of_obstacle_color];
            }
        }

        if (innerRingChildCount > 0)
        {
            for (int j = 0; j < innerRingChildCount; j++)
            {
                innerRingChildren.Add(innerRing.transform.GetChild(j).gameObject);
            }
            foreach (GameObject rings in innerRingChildren)
            {
                rings.GetComponent<SpriteRenderer>().color = color_of_obstacle_list[index_of_obstacle_color];
            }
        }
        UIManager.instance.changeFontColorOnGamePlay(index_of_obstacle_color);
        UIManager.instance.game_play_remaining_snakeball_text.gameObject.SetActive(true);
    }

    public IEnumerator changeBackGroundAfterCheckPoint(int index_of_image)
    {
        duration = 4f;
        time = 0f;
        // Color32 stores alpha as a byte, so the Clamp in the loop keeps it from wrapping to 0
        // past 255.
        Color32 nextCheckPointColor = nextCheckPointImageObj.GetComponent<Image>().color;
        while(time < duration)
        {
            // Alpha rises by one step per frame, up to 255, while the loop runs for 4 seconds by
            // time. At 60 fps that is about 240 of 255 before the snap below.
            nextCheckPointColor.a = (byte)Mathf.Clamp(nextCheckPointColor.a + 1, 0, 255);
            nextCheckPointImageObj.GetComponent<Image>().color = nextCheckPointColor;
            time += Time.deltaTime;
            yield return null;
        }

        // The current sprite changes while the next image is fully opaque. The next image is then
        // set to alpha 0 so it can fade in at the following checkpoint.
        nextCheckPointColor.a = 255;
        nextCheckPointImageObj.GetComponent<Image>().color = nextCheckPointColor;
        currentCheckPointImageObj.GetComponent<Image>().sprite = background_image_list[index_of_image];
        nextCheckPointColor.a = 0;
        nextCheckPointImageObj.GetComponent<Image>().color = nextCheckPointColor;
        // The next sprite wraps around: with three backgrounds, index 2 loads sprite 0.
        if (index_of_image == background_image_list.Count - 1)
        {
            nextCheckPointImageObj.GetComponent<Image>().sprite = background_image_list[0];
        }
        else
        {
            nextCheckPointImageObj.GetComponent<Image>().sprite = background_image_list[index_of_image + 1];
        }
        duration = 4f;
        time = 0f;
        yield return null;
    }
    #endregion
}
