/*
 * Plays a light, medium or heavy haptic pulse. Generate picks a vibrator for the platform on first
 * use and reuses it. On iPhone it passes the enum's int to a native function; on Android it maps
 * the enum to the duration and amplitude listed beside UIFeedbackType.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class HapticFeedback
{
	public static IVibrator vibrator;

	public static void Generate(UIFeedbackType type)
	{
		var platform = Application.platform;
		// Initiate vibrator class
		if(vibrator == null)
		{
			if(platform == RuntimePlatform.Android)
			{
				vibrator = new IAndroidVibrator();
			}
			else if(platform == RuntimePlatform.IPhonePlayer)
			{
				vibrator = new IPhoneVibrator();
			}
			else
			{
				// On other platforms, vibrator stays null, so each later call checks again and
				// returns without vibrating.
				return;
			}
		}

		vibrator.Vibrate(type);
	}
}

public class IPhoneVibrator : IVibrator
{
	[DllImport("__Internal")]
	private static extern void GenerateFeedback(int type);

	public void Vibrate(UIFeedbackType type)
	{
		GenerateFeedback((int) type); 
	}
}

public class IAndroidVibrator : IVibrator
{
	public void Vibrate(UIFeedbackType type)
	{
		switch (type)
		{
			case UIFeedbackType.ImpactLight:
				AndroidVibrationPlugin.Vibrate (10, 160);
				break;
			case UIFeedbackType.ImpactMedium:
				AndroidVibrationPlugin.Vibrate (10, 210);
				break;
			case UIFeedbackType.ImpactHeavy:
				AndroidVibrationPlugin.Vibrate (10, 255);
				break;
		}
	}
}
