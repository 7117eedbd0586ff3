/*
 * Places level pattern prefabs in world space from viewport positions of mainCamera. It records
 * the last two positions, the direction between them and the list of spawned patterns. createlevel
 * must run first: it places the first pattern and sets nextLvlPos. Each NextCreateLevel call then
 * places the next pattern one screen up, either straight, to the right or to the left, turned to
 * face away from the previous one.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelCreationManager : MonoBehaviour
{
    public static LevelCreationManager instance;
    public List<GameObject> Level_prefab_list = new List<GameObject>();
    public int direction_of_level;
    public Transform WorldLevelPatterns;

    public GameObject level;

    public  GameObject pathSprite;
    public  Vector3 currentLvlPos;
    public  Vector3 nextLvlPos;
    
    public  Vector3 targetDir;
    int  min_range_value_for_level;
    int max_range_value_for_level;
    public float angle_for_moving_snake;

    public List<GameObject> level_list = new List<GameObject>();
    public bool first_time_creation=true;

    public float camOffset;

    public  Camera mainCamera;

    /// <summary>
    /// Returns to the starting state, so the next createlevel and NextCreateLevel sequence begins
    /// as on first launch, including the fixed first direction.
    /// </summary>
    public void ResetLevelValuesAfterGameOver()
    {
        currentLvlPos = nextLvlPos = Vector3.zero;
        targetDir = Vector3.zero;
        level_list.Clear();
        first_time_creation = false;
        first_time_creation = true;
    }


   

    void Awake()
    {
        instance = this;
        currentLvlPos = nextLvlPos = Vector3.zero;
        targetDir = Vector3.zero;
        first_time_creation = true;

    }



    public void createlevel( int min_range_value_for_level, int max_range_value_for_level)
    {

        
      
            // Random.Range with ints excludes the max, so the index runs from min to max minus 1.
            int random_level = Random.Range(min_range_value_for_level, max_range_value_for_level);
            level = Instantiate(Level_prefab_list[random_level],WorldLevelPatterns);
               
            level_list.Add(level);

           
            
            // Viewport (0.5, 0.65) at depth 10 is centred horizontally, 65 percent of the way up
            // the screen.
            level.transform.position = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.65f, 10));
            // The first NextCreateLevel measures its direction from this pattern.
            nextLvlPos = level.transform.position;
        // camOffset is the distance from the pattern to its third child.
        camOffset = Vector3.Distance(level.transform.position, level.transform.GetChild(2).transform.position);



    }



    public void NextCreateLevel(int min_range_value_for_level, int max_range_value_for_level)
    {
        // The first call always uses direction 2; later calls pick 0, 1 or 2 from the exclusive
        // Random.Range.
        if (first_time_creation)
        {
            direction_of_level = 2;
        }
        else
        {
            direction_of_level = Random.Range(0, 3);
        }
           
            currentLvlPos = nextLvlPos;
       
        if (direction_of_level==0)
            {
                
            
            int random_level = Random.Range(min_range_value_for_level, max_range_value_for_level);
            level = Instantiate(Level_prefab_list[random_level], WorldLevelPatterns);
           
            level_list.Add(level);

            
           
            // Direction 0 is one screen above, 1 is one screen above and to the right, and 2 is
            // one screen above and to the left.
            level.transform.position = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 1.65f, 10));

            
            }
        
        else if(direction_of_level ==1)
        {
                int random_level = Random.Range(min_range_value_for_level, max_range_value_for_level);
            level = Instantiate(Level_prefab_list[random_level], WorldLevelPatterns);
            
            level_list.Add(level);

           
                  
            level.transform.position = mainCamera.ViewportToWorldPoint(new Vector3(1.5f, 1.65f, 10));
        }
        else if(direction_of_level == 2)
        {
                int random_level = Random.Range(min_range_value_for_level, max_range_value_for_level);
            level = Instantiate(Level_prefab_list[random_level],WorldLevelPatterns);
            
            level_list.Add(level);

          
                    
            level.transform.position = mainCamera.ViewportToWorldPoint(new Vector3(-0.5f, 1.65f, 10));

        }

        else
        {
            print("Number out of range");
        }



            
            
            nextLvlPos = level .transform.position;

            // Turns the new pattern so its up axis points from the previous pattern to this one.
            targetDir = nextLvlPos - currentLvlPos;
            targetDir.Normalize();
            level.transform.up = targetDir;


        if (first_time_creation)
        {
            // After createlevel, level_list[1] is the pattern placed on this first call; its z
            // rotation becomes the snake's moving angle.
            angle_for_moving_snake = level_list[1].transform.localEulerAngles.z;
            if (angle_for_moving_snake < 0)
            {
                angle_for_moving_snake = angle_for_moving_snake * -1;
            }
            first_time_creation = false;
        }


    }

    
}
