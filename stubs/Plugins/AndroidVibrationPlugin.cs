// Stands in for the Android vibration plug-in: the phone's vibrator; each pulse is printed.
using UnityEngine;

public static class AndroidVibrationPlugin
{
    public static void Vibrate(long milliseconds, int amplitude)
    {
        Device.Say("vibrate " + milliseconds + " ms at amplitude " + amplitude);
    }
}
