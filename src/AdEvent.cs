/*
 * Routes static ad events to AdsManager. While an instance is enabled, its handlers are attached
 * to the static Action fields, so any script that invokes a field runs the matching handler. Each
 * handler bumps a per-screen counter in AdsManager and, depending on AdsManager.ggType, shows an
 * interstitial or a video ad. Most handlers act only when ggType is 1, 2 or 3, and they reset
 * their counter when they do.
 */
using System;
using UnityEngine;

public class AdEvent : MonoBehaviour
{
	/// <summary>
	/// These fields are static, so any script can raise them without a reference to this component;
	/// the handlers are attached in OnEnable.
	/// </summary>
	public static Action MainMenuOpenEvent;

	public static Action ShopOpenEvent;

	public static Action SignOpenEvent;

	public static Action LevelOpenEvent;

	public static Action ExitEvent;

	public static Action PauesEvent;

	public static Action MissionEvent;

	public static Action GameEndEvent;

	public static Action videoOpenEvent;

	public static Action InterstitialOpenEvent;

	/// <summary>
	/// Subscribing here and removing in OnDisable keeps a disabled or destroyed instance from still
	/// receiving the static events.
	/// </summary>
	private void OnEnable()
	{
		MainMenuOpenEvent += MenuOpen;
		ShopOpenEvent += ShopOpen;
		SignOpenEvent += SignOpen;
		LevelOpenEvent += LevelOpen;
		ExitEvent += exit;
		PauesEvent += Pause;
		MissionEvent += Mission;
		GameEndEvent += GameEnd;
		videoOpenEvent += videoOpen;
		InterstitialOpenEvent += InterstitialOpen;
	}

	private void OnDisable()
	{
		// -= matches by target and method, so it removes the handler added in OnEnable.
		MainMenuOpenEvent -= MenuOpen;
		ShopOpenEvent -= ShopOpen;
		SignOpenEvent -= SignOpen;
		LevelOpenEvent -= LevelOpen;
		ExitEvent -= exit;
		PauesEvent -= Pause;
		MissionEvent -= Mission;
		GameEndEvent -= GameEnd;
		videoOpenEvent -= videoOpen;
		InterstitialOpenEvent -= InterstitialOpen;
	}

	public void InterstitialOpen()
	{
		print("---------InterstitialOpen---------");
		if (AdsManager.instance != null)
		{
			// MenuOpeningCount starts at -1 in AdsManager, so while it is still negative this call
			// only lifts it to 0 and shows nothing. Once it is 0 or more, an interstitial shows
			// when ggType is 1 to 3.
			if (AdsManager.MenuOpeningCount < 0)
			{
				AdsManager.MenuOpeningCount = 0;
			}
			else if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
			{
				AdsManager.instance.InterstitialPlay();
			}
		}
	}

	public void videoOpen()
	{
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.instance.VideoAd();
		}
	}

	public void settingOpen()
	{
		// The counter is incremented and then reset to 0 when ggType is 1 to 3, so the printed
		// value is 0 in that case and otherwise grows by one per call.
		AdsManager.SettingOpeningCount++;
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.SettingOpeningCount = 0;
			AdsManager.instance.VideoAd();
		}
		print("------settingOpen----------" + AdsManager.SettingOpeningCount);
	}

	public void GameEnd()
	{
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			// Passes -1 as the id, so VideoAd skips the cooldown check, restarts the cooldown, and
			// shows no prompt toast because -1 is not in 1 to 6.
			AdsManager.instance.VideoAd(-1);
		}
	}

	public void Mission()
	{
		AdsManager.MissionOpeningCount++;
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.MissionOpeningCount = 0;
			AdsManager.instance.InterstitialPlay();
		}
	}

	public void Pause()
	{
		print("------Pause--------");
		AdsManager.PasuedOpeningCount++;
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.PasuedOpeningCount = 0;
			AdsManager.instance.VideoAd();
		}
	}

	public void exit()
	{
		// The exit call to the activity happens for every ggType; the interstitial after it
		// happens only for 1 to 3.
		AdsManager.instance.exitgame();
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.instance.InterstitialPlay();
			print("------exit--------");
		}
	}

	private void showGG()
	{
	}

	public void LevelOpen()
	{
		AdsManager.LevelPanelOpeningCount++;
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.LevelPanelOpeningCount = 0;
			AdsManager.instance.InterstitialPlay();
		}
	}

	public void SignOpen()
	{
		AdsManager.SignOpeningCount++;
		// With ggType 1 an interstitial shows only on every fifth call, for example calls 5, 10
		// and 15. With ggType 3 every call shows one, and with ggType 2 the handler only counts.
		if (AdsManager.ggType == 1 && AdsManager.SignOpeningCount >= 5)
		{
			AdsManager.SignOpeningCount = 0;
			AdsManager.instance.InterstitialPlay();
		}
		if (AdsManager.ggType == 3)
		{
			AdsManager.SignOpeningCount = 0;
			AdsManager.instance.InterstitialPlay();
		}
	}

	public void ShopOpen()
	{
		AdsManager.ShopOpeningCount++;
		if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
		{
			AdsManager.ShopOpeningCount = 0;
			AdsManager.instance.InterstitialPlay();
		}
	}

	public void MenuOpen()
	{
		AdsManager.MenuOpeningCount++;
		// Because the counter is incremented first, >= 1 holds on every call once it is
		// non-negative; starting from the initial -1, the first call only reaches 0 and shows
		// nothing. ggType 1 gets an interstitial, while 2 and 3 get a video.
		if (AdsManager.ggType == 1 && AdsManager.MenuOpeningCount >= 1)
		{
			AdsManager.MenuOpeningCount = 0;
			AdsManager.instance.InterstitialPlay();
		}
		if ((AdsManager.ggType == 2 || AdsManager.ggType == 3) && AdsManager.MenuOpeningCount >= 1)
		{
			AdsManager.MenuOpeningCount = 0;
			AdsManager.instance.VideoAd();
		}
	}
}
