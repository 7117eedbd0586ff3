/*
 * Keeps a static handle to itself and an internet flag that is set in Awake and refreshed every
 * third frame, quits on Escape, and on quit cancels local notifications and then registers them
 * again.
 */
using UnityEngine;
using UnityEngine.Events;

public class AppQuit : MonoBehaviour
{
	public static AppQuit instance;
	public bool is_internet_on;
	int interval = 3;
	void Awake()
	{
		instance = this;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Error. Check internet connection!");
			is_internet_on = false;
		}
		else
		{
			is_internet_on = true;
		}
	}
	void Update()
	{
		// The checks run only on frames divisible by interval; with 3 that means frames 3, 6, 9
		// and so on.
		if (Time.frameCount % interval == 0)
		{

			//---------------------ESC key------------------
			if (Input.GetKey("escape"))
			{
				Application.Quit();
			}

			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("Error. Check internet connection!");
				is_internet_on = false;
			}
			else
			{
				is_internet_on = true;
			}
		}
	}

	void OnApplicationQuit()
	{
		print("On AppLication Quit");
		UniLocalNotificationSample.instance.CancelAll();
		UniLocalNotificationSample.instance.Register();
	}
}
