using UnityEngine;

/// <summary>
/// Sent as ints to native iOS code; changing these numbers changes the feedback played.
/// </summary>
public enum UIFeedbackType
{
	ImpactLight = 0, // 10ms & 160 amp
	ImpactMedium = 1, // 10ms & 210 amp
	ImpactHeavy = 2 // 10ms & 255 amp
}

public interface IVibrator
{
    void Vibrate(UIFeedbackType type);
}
