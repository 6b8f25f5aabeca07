/*
 * Each time the object is enabled while an AdsManager exists, raises AdEvent's interstitial or
 * video event according to type.
 */
using UnityEngine;

public class ShowInad : MonoBehaviour
{
	public enum AdType
	{
		Interstitial,
		Video
	}

	public AdType type;

	private void OnEnable()
	{
		if (AdsManager.instance != null)
		{
			if (type == AdType.Interstitial)
			{
				AdEvent.InterstitialOpenEvent();
			}
			else if (type == AdType.Video)
			{
				AdEvent.videoOpenEvent();
			}
		}
	}
}
