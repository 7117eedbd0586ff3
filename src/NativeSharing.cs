/*
 * Takes, saves and shares screenshots. Screenshot captures the frame after rendering and writes a
 * timestamped PNG; in high-score mode it also shows the image in two popups. Share waits for the
 * file saved in its mode and passes it to NativeShare, so it needs an earlier Screenshot in the
 * same mode. ShareScreenshotWithText is a separate route: it captures with ScreenCapture to a
 * fixed name and shares the file with text.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class NativeSharing : MonoBehaviour
{

    #region Takescreenshot and share
    public static NativeSharing instance;
    public GameObject ScreenshotPoup;
    public GameObject ScreenshotPopup_GamePlay;
    public Image screenshotIMG;
    public Image ScreenShot_img;
    private string pathOfScreenShot;
    private string pathOfScreenShotGameOver;
    public string ScreenshotName = "SnakeRoller_screenshot.png";

    void Awake()
    {
        instance = this;
    }

    //UI button
    public void Share(bool isGameOver)
    {
        AudioManager.instance.PlaySound(Sounds.buttonClick);
        if (isGameOver)
        {
            StartCoroutine(DelayedShare_Image(pathOfScreenShotGameOver, true));
        }
        else
        {
            StartCoroutine(DelayedShare_Image(pathOfScreenShot, false));
        }
    }

    private void SetBox(Texture2D texture)
    {
        ScreenshotPoup.SetActive(true);
        ScreenshotPopup_GamePlay.SetActive(true);
        Debug.Log("Sprite Set....");
        // The sprite covers the whole texture, with a bottom-left pivot and 100 pixels per unit.
        Sprite _sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0f, 0f), 100.0f);
        Debug.Log("Sprite created");
        screenshotIMG.sprite = _sprite;
        ScreenShot_img.sprite = _sprite;
        StartCoroutine(UIManager.instance.MoveScreenShotOnGamePlay());
        AudioManager.instance.PlaySound(Sounds.captureScreenShot);
    }

    public void Screenshot(bool isGameOver)
    {
        if (isGameOver)
        {
            StartCoroutine(GetScreenshot(true));
        }
        else
        {
            StartCoroutine(GetScreenshot(false));
        }
    }

    private float width
    {
        get
        {
            return Screen.width;
        }
    }

    private float height
    {
        get
        {
            return Screen.height;
        }
    }

    public IEnumerator GetScreenshot(bool isGameover)
    {
        // ReadPixels needs the finished frame, so the capture waits for the end of the frame.
        yield return new WaitForEndOfFrame();
        Texture2D screenshot = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);
        screenshot.ReadPixels(new Rect(0.5f, 0.5f, width, height), 0, 0, false);
        screenshot.Apply();

        if (isGameover)
        {
            Save_Screenshot(screenshot, true);
            // The game-over texture is freed after saving. The high-score texture is kept because
            // SetBox builds sprites from it.
            Destroy(screenshot);
        }
        else
        {
            Save_Screenshot(screenshot, false);
            SetBox(screenshot);
        }
    }

    private void Save_Screenshot(Texture2D screenshot, bool isGameOver)
    {
        string path;
        if (isGameOver)
        {
            // Name is a day-month-year_hour-minute-second timestamp, then _GameOver or _HighScore,
            // then ScreenshotName. The latest path per mode is kept for Share.
            path = Application.persistentDataPath + "/" + System.DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + "_GameOver" + ScreenshotName;
            pathOfScreenShotGameOver = path;
        }
        else
        {
            path = Application.persistentDataPath + "/" + System.DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + "_HighScore" + ScreenshotName;
            pathOfScreenShot = path;
        }

        // The name carries the second, so two saves in the same second and mode overwrite each
        // other.
        File.WriteAllBytes(path, screenshot.EncodeToPNG());
    }

    public void Clear_SavedScreenShots()
    {
        string directory = Application.persistentDataPath;
        DirectoryInfo dirInfo = new DirectoryInfo(directory);
        // Deletes every PNG in the persistent data folder, not only the ones this class wrote.
        FileInfo[] fileInfo = dirInfo.GetFiles("*.png");
        foreach (FileInfo file in fileInfo)
        {
            File.Delete(file.FullName);
        }
        ScreenshotPoup.SetActive(false);
    }

    public void ShareScreenshotWithText(string text)
    {
        // Any old file at this path is removed first, so the wait in delayedShare only ends once
        // the new capture exists.
        string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
        if (System.IO.File.Exists(screenShotPath))
        {
            System.IO.File.Delete(screenShotPath);
        }
        

        ScreenCapture.CaptureScreenshot(ScreenshotName);
        StartCoroutine(delayedShare(screenShotPath, text));
    }

    IEnumerator delayedShare(string screenShotPath, string text)
    {

        // Polls every 0.05 s, because ScreenCapture writes the file later rather than during the
        // call.
        while (!System.IO.File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(.05f);
        }
        new NativeShare().AddFile(screenShotPath).SetText(text).Share();
    }

    IEnumerator DelayedShare_Image(string screenShotPath, bool isGameOver)
    {
        while (!System.IO.File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(.05f);
        }
        NativeShare_Image(screenShotPath);
    }

    void NativeShare_Image(string screenShotPath)
    {
        #region ShareImageUsingNativeShare
        new NativeShare().AddFile(screenShotPath).Share();
        #endregion

        print("screenshotPath.." + screenShotPath);
    }
    #endregion
}
