// Stands in for the local-notification plug-in's scene component: reminders are kept and printed,
// not handed to the phone.
using System.Collections.Generic;
using UnityEngine;

public class UniLocalNotificationSample : MonoBehaviour
{
    public static UniLocalNotificationSample instance;
    public string title = "Come back!";
    public string message = "The rings are waiting for your snake.";
    public int delaySeconds = 86400;
    public readonly List<string> pending = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public void Register()
    {
        string notification = title + ": " + message + " in " + delaySeconds + " s";
        pending.Add(notification);
        Device.Say("notification scheduled " + notification);
    }

    public void CancelAll()
    {
        pending.Clear();
    }
}
