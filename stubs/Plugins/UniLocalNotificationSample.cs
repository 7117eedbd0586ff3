// Stands in for the local-notification plug-in's scene component: reminders are counted and printed,
// not handed to the phone.
using UnityEngine;

public class UniLocalNotificationSample : MonoBehaviour
{
    public static UniLocalNotificationSample instance;
    public int pending;

    void Awake()
    {
        instance = this;
    }

    public void Register()
    {
        pending++;
        Device.Say("notification scheduled");
    }

    public void CancelAll()
    {
        pending = 0;
    }
}
