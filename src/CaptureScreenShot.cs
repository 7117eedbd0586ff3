/*
 * While C is held, saves a screenshot every frame to Demo<i>.jpeg in the data folder, counting i
 * up.
 */
using UnityEngine;

public class CaptureScreenShot : MonoBehaviour {

    int i;
    private void Update()
    {
        if (Input.GetKey(KeyCode.C))
        {
            ScreenCapture.CaptureScreenshot(Application.dataPath + "/Demo" + i + ".jpeg");
            i++;
        }
    }
}
