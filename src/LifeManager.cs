/*
 * Tracks remaining lives and drives the life indicator shown through a UI camera. Awake publishes
 * the component through the static instance and sets all three counters to 3. reduceLife and
 * resetLife branch on GameManager's current game mode, and in single-player mode change the life
 * label and the icon's transparency.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeManager : MonoBehaviour {
    public static LifeManager instance;

    public int total_life_of_player;
    public int total_life_of_player1, total_life_of_player2;
    public GameObject Life3, Life2, Life1;
    public Text Life_text_single_player,Life_text_multiplayer_player1,Life_text_multiplayer_player2;
    public GameObject LifeGameObjectSingleplayer , LifeGameObjectmultileplayer_player1, LifeGameObjectSingleplayer_player2;
    public Camera camUI;

    private void Awake()
    {
        instance = this;
        total_life_of_player = 3;
        total_life_of_player1 = 3;
        total_life_of_player2 = 3;
    }

    /// <summary>
    /// Pins the single-player life icon to the bottom of the UI camera's view. pos 1 or 3 puts it
    /// 9% across from the left, pos 2 puts it 91% across, and any other value leaves it where it
    /// is. The icon's own z is passed in so its depth does not change.
    /// </summary>
    public void setLifeButtonPos(int pos)
    {
        if (pos == 1 || pos == 3)
        {
           LifeGameObjectSingleplayer.transform.position= camUI.ViewportToWorldPoint(new Vector3(0.09f, 0.035f, LifeGameObjectSingleplayer.transform.position.z));
        }
        else if (pos == 2)
        {
            LifeGameObjectSingleplayer.transform.position = camUI.ViewportToWorldPoint(new Vector3(0.91f, 0.035f, LifeGameObjectSingleplayer.transform.position.z));
        }
    }

    public void  reduceLife()
    {
       // Vibrates on every call, before and regardless of the game-mode branch.
       Handheld.Vibrate();
        switch (GameManager.instance.gameMode)
        {
            case GameMode.singleplayer:
                // The counter is only read here. At 2 the label shows "1". At 1 the label is
                // emptied and the icon and its first child fade to half alpha.
                if(total_life_of_player==2)
                {
                    Life_text_single_player.text = "1";
                }
                else if(total_life_of_player==1)
                {
                    Life_text_single_player.text = string.Empty;
                    Color tempColor = LifeGameObjectSingleplayer.GetComponent<Image>().color;
                    tempColor.a = 0.5f;
                    LifeGameObjectSingleplayer.GetComponent<Image>().color = tempColor;
                    LifeGameObjectSingleplayer.transform.GetChild(0).GetComponent<Image>().color = tempColor;

                }
                break;
                case GameMode.multiplayer:
                break;
           }
    }

    public void resetLife()
    {
        total_life_of_player = 3;
        total_life_of_player1 = 3;
        total_life_of_player2 = 3;

        switch (GameManager.instance.gameMode)
        {
            case GameMode.singleplayer:
                // Restores full alpha on both images, undoing the fade set in reduceLife.
                Life_text_single_player.text = "2";
                Color tempColor = LifeGameObjectSingleplayer.GetComponent<Image>().color;
                tempColor.a = 1f;
                LifeGameObjectSingleplayer.GetComponent<Image>().color = tempColor;
                LifeGameObjectSingleplayer.transform.GetChild(0).GetComponent<Image>().color = tempColor;
                break;
                case GameMode.multiplayer:
                break;
           }
    }

}
