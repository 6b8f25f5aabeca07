/*
 * Bridges the game to an Android activity for ads, toasts, payment and exit, all through calls on
 * UnityPlayer's currentActivity. The ad type is requested by getgg two seconds after Start and
 * stored in ggType by setGGType. When ggType is 1, 2 or 3, the free-coin and free-equip buttons
 * are shown and ads are gated by isGGShow, which shown ads clear and isggShow60 sets back after
 * 60, 30 or 15 seconds. Every frame, Update rebinds and refreshes those buttons. The ad result
 * handlers show toasts and set Time.timeScale back to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// The key ends with the text before the first space of the current local time string, so the
	/// counter is stored under a new PlayerPrefs key whenever that part of the string changes.
	/// </summary>
	public static string addMoneyByGG = "addMoneyByGG" + DateTime.Now.ToString().Split(' ')[0];

	public static string addEquipByGG = "addEquipByGG" + DateTime.Now.ToString().Split(' ')[0];

	public static int ggType = 0;

	public static int moreType = 0;

	/// <summary>
	/// Starts at -1, so the first MenuOpen only raises it to 0 before its &gt;= 1 test can pass.
	/// </summary>
	public static int MenuOpeningCount = -1;

	public static int SignOpeningCount = 0;

	public static int ShopOpeningCount = -1;

	public static int ShopCloseCount = -1;

	public static int ModeOpeningCount = 0;

	public static int LevelPanelOpeningCount = 0;

	public static int MissionOpeningCount = 0;

	public static int PasuedOpeningCount = 0;

	public static int GameEndOpeningCount = 0;

	public static int SettingOpeningCount = 0;

	/// <summary>
	/// Cooldown flag: true means a gated ad may show. It is cleared when an ad starts and set back
	/// to true by isggShow60.
	/// </summary>
	public static bool isGGShow = true;

	public static bool isQuaryFlag = true;

	public static float freeCoinsTimes = 0f;

	public static float freeEquipTimes = 0f;

	public static int moneyOfGG = 0;

	/// <summary>
	/// Set in Awake, so the last instance to awake is the one other scripts reach.
	/// </summary>
	public static AdsManager instance;

	public GameObject[] addMoneyGG1;

	public GameObject[] addEquipGG2;

	public Text energyTimes;

	public float energyTime;

	public UnityAction addFreeCoinsEvent;

	public Action ggHandlerEvent;

	public Action payHandlerEvent;

	public Material skate;

	private static Dictionary<string, int> dp;

	private static Dictionary<string, int> dn;

	private void Awake()
	{
		instance = this;
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		// Creates the keys only when they are absent, so a count already stored under the same key
		// is kept across launches.
		if (!PlayerPrefs.HasKey(addMoneyByGG))
		{
			PlayerPrefs.SetInt(addMoneyByGG, 0);
		}
		if (!PlayerPrefs.HasKey(addEquipByGG))
		{
			PlayerPrefs.SetInt(addEquipByGG, 0);
		}
	}

	private void Start()
	{
		// Asks the activity for the ad type after 2 seconds; until setGGType runs, ggType stays 0
		// and the ad buttons stay hidden.
		Invoke("getgg", 2f);
		addFreeCoinsEvent = delegate
		{
			addMoneyByClick();
		};
	}

	private void addListenerMoney(Button b)
	{
		// Clearing first keeps a single handler on the button even though Update calls this every
		// frame.
		b.onClick.RemoveAllListeners();
		b.onClick.AddListener(delegate
		{
			addMoneyByClick();
		});
	}

	private void addListenerEquip(Button b)
	{
		b.onClick.RemoveAllListeners();
		b.onClick.AddListener(delegate
		{
			addEquipByClick();
		});
	}

	private void addEquipByClick()
	{
	}

	private void Update()
	{
		updateAddMoneyButton(addMoneyGG1);
		updateAddEquipButton(addEquipGG2);
		updateEneryTimes();
	}

	private void updateEneryTimes()
	{
		if (energyTimes)
		{
			if (energyTime >= 0f)
			{
				energyTime -= Time.unscaledDeltaTime;
				// Minutes and seconds, so 75.4 s displays as "01:15".
				energyTimes.text = $"{(int)energyTime / 60:00}:{(int)energyTime % 60:00}";
			}
			else
			{
				energyTimes.text = string.Empty;
			}
		}
	}

	private void updateAddEquipButton(GameObject[] addEquipGG2)
	{
		// Counts down in unscaled time, so the timer keeps running while Time.timeScale is 0.
		if (freeEquipTimes > 0f)
		{
			freeEquipTimes -= Time.unscaledDeltaTime;
		}
		for (int i = 0; i < addEquipGG2.Length; i++)
		{
			if (addEquipGG2[i])
			{
				addListenerEquip(addEquipGG2[i].GetComponent<Button>());
				if (ggType == 1 || ggType == 2 || ggType == 3)
				{
					// The buttons stay visible while the stored count is below 5, and hide at 5 or
					// more or when ggType is not 1 to 3.
					if (PlayerPrefs.GetInt(addEquipByGG) < 5)
					{
						addEquipGG2[i].SetActive(true);
						if (freeEquipTimes <= 0f)
						{
							addEquipGG2[i].GetComponent<Button>().interactable = true;
							addEquipGG2[i].transform.GetChild(0).GetComponent<Text>().text = string.Empty;
						}
						else
						{
							// Shows "00" for minutes and the truncated whole seconds, so 12.7 s
							// displays as "00:12".
							addEquipGG2[i].transform.GetChild(0).GetComponent<Text>().text = $"{0:00}:{(int)freeEquipTimes:00}";
							addEquipGG2[i].GetComponent<Button>().interactable = false;
						}
					}
					else
					{
						addEquipGG2[i].SetActive(false);
					}
				}
				else
				{
					addEquipGG2[i].SetActive(false);
				}
			}
		}
	}

	private void updateAddMoneyButton(GameObject[] addMoneyGG1)
	{
		// The timer counts down while it is >= 0, and the button below unlocks only once the timer
		// is < 0, whereas the equip button unlocks at 0.
		if (freeCoinsTimes >= 0f)
		{
			freeCoinsTimes -= Time.unscaledDeltaTime;
		}
		for (int i = 0; i < addMoneyGG1.Length; i++)
		{
			if (addMoneyGG1[i])
			{
				addListenerMoney(addMoneyGG1[i].transform.GetComponent<Button>());
				if (ggType == 1 || ggType == 2 || ggType == 3)
				{
					if (PlayerPrefs.GetInt(addMoneyByGG) < 5)
					{
						addMoneyGG1[i].SetActive(true);
						if (freeCoinsTimes < 0f)
						{
							addMoneyGG1[i].transform.GetComponent<Button>().interactable = true;
							addMoneyGG1[i].transform.GetChild(0).GetComponent<Text>().text = string.Empty;
						}
						else
						{
							addMoneyGG1[i].transform.GetComponent<Button>().interactable = false;
							// Formats the float itself with 00, which rounds, so 12.7 s displays
							// as "00:13".
							addMoneyGG1[i].transform.GetChild(0).GetComponent<Text>().text = $"{0:00}:{freeCoinsTimes:00}";
						}
					}
					else
					{
						addMoneyGG1[i].SetActive(false);
					}
				}
				else
				{
					addMoneyGG1[i].SetActive(false);
				}
			}
		}
	}

	public void addMoneyByClick()
	{
		print("------1----" + PlayerPrefs.GetString("money"));
		// A nonzero id skips VideoAd's cooldown check and restarts the cooldown.
		VideoAd(1);
		clickGGByToast(1);
	}

	public void setToast(string id)
	{
		print("------------setToast----------------" + id);
		// "6" has no case label, so it lands in default, which also restores Time.timeScale; any
		// other unlisted id shows nothing.
		switch (id)
		{
		default:
			if (id == "6")
			{
				Toast("未成功完整看完视频广告无法获得奖励");
				Time.timeScale = 1f;
			}
			break;
		case "1":
		case "10":
		case "11":
		case "12":
			Toast("未成功完整看完视频广告无法获得奖励!");
			break;
		case "13":
		case "2":
		case "3":
		case "4":
		case "5":
			Toast("未成功完整看完视频广告无法获得奖励");
			break;
		}
	}

	private void setToastHandler(string id)
	{
		switch (id)
		{
		default:
			if (id == "6")
			{
				Toast("已成功获得奖励!");
				Time.timeScale = 1f;
			}
			break;
		case "1":
		case "10":
		case "11":
		case "12":
		case "13":
			Toast("已成功获得奖励!");
			break;
		case "2":
		case "3":
		case "4":
		case "5":
			Toast("已成功获得奖励!");
			break;
		}
	}

	private void clickGGByToast(int id)
	{
		// Only ids 1 to 6 get the prompt toast; 0 and -1, passed by the plain and game-end videos,
		// show none.
		switch (id)
		{
		case 6:
		case 5:
		case 4:
		case 3:
		case 2:
		case 1:
			Toast("观看完整视频可获得奖励");
			break;
		}
	}

	public void setTimeOne()
	{
		Time.timeScale = 1f;
	}

	public void ggHandlerFail(string ID)
	{
		setToastHandler(ID);
		Time.timeScale = 1f;
	}

	public void ggHandler(string ID)
	{
		setToastHandler(ID);
		// Runs the callback stored by the latest VideoAd, then restarts the cooldown from zero.
		// StopCoroutine comes first so two cooldown timers do not overlap.
		ggHandlerEvent?.Invoke();
		Time.timeScale = 1f;
		isGGShow = false;
		StopCoroutine("isggShow60");
		StartCoroutine("isggShow60");
	}

	public void getgg()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("getGGType");
	}

	public void setGGType(string id)
	{
		// int.Parse throws on non-numeric text, which leaves ggType unchanged.
		ggType = int.Parse(id);
		print("----setGGType--------" + id);
	}

	public void setMoreType(string id)
	{
		print("-------moreType-------" + id);
		moreType = int.Parse(id);
	}

	public void payOrderHandlerSuccess(string ID)
	{
		int price = int.Parse(ID);
	}

	public void payHandlerFail()
	{
		Toast("购买失败!");
	}

	public void payHandlerSuccess(string ID)
	{
		int price = int.Parse(ID);
		// Runs the callback stored by the latest pay call.
		payHandlerEvent();
	}

	public void payOrderHandler(string ID)
	{
		int price = int.Parse(ID);
	}

	public static void Toast(string props)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("setToast", props);
	}

	public void InterstitialPlaySkin(int id)
	{
		print("skin===" + id);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.SetStatic("skinID", id);
		androidJavaObject.Call("showadOfSkin");
	}

	private IEnumerator isggShow60()
	{
		// Any other ggType leaves seconds at 0, so the flag is set back after a zero-second wait.
		int seconds = 0;
		if (ggType == 1)
		{
			seconds = 60;
		}
		else if (ggType == 2)
		{
			seconds = 30;
		}
		else if (ggType == 3)
		{
			seconds = 15;
		}
		yield return new WaitForSeconds(seconds);
		isGGShow = true;
	}

	public void InterstitialPlay(int ggTP = 0)
	{
		// Only ggType 1 to 3 uses the cooldown: the call returns while the cooldown is active, and
		// otherwise starts the cooldown before the ad. Other ggType values reach showad with no
		// gating.
		if (ggType == 1 || ggType == 2 || ggType == 3)
		{
			if (!isGGShow)
			{
				return;
			}
			nonRewardGG();
		}
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		// The id is passed as a static field set before the call rather than as an argument to
		// showad.
		androidJavaObject.SetStatic("ggtp", ggTP);
		androidJavaObject.Call("showad");
	}

	public void nonRewardGG()
	{
		isGGShow = false;
		StartCoroutine("isggShow60");
	}

	public void showADHandlerSuccess()
	{
		isGGShow = false;
		StopCoroutine("isggShow60");
		StartCoroutine("isggShow60");
	}

	public void VideoAd(int id = 0, Action back = null)
	{
		// Replaces any earlier callback, so ggHandler runs only the back from the latest VideoAd
		// call.
		ggHandlerEvent = null;
		ggHandlerEvent = back;
		// id 0 is the plain video and respects the cooldown. Any other id, such as 1 from
		// addMoneyByClick or -1 from AdEvent.GameEnd, restarts the cooldown and always reaches
		// showVideo.
		if (id == 0)
		{
			if ((ggType == 1 || ggType == 2 || ggType == 3) && !isGGShow)
			{
				return;
			}
		}
		else
		{
			isGGShow = false;
			StopCoroutine("isggShow60");
			StartCoroutine("isggShow60");
		}
		clickGGByToast(id);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.SetStatic("ggtp", id);
		androidJavaObject.Call("showVideo");
	}

	public void exitgame()
	{
		print("exitgame");
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("exitGame");
	}

	public void Banner()
	{
		print("Banner" + 120);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("showBanner1");
	}

	public void MoreGame()
	{
		print("MoreGame2222222");
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("MoreGame");
	}

	public void pay(int id, Action action)
	{
		payHandlerEvent = null;
		payHandlerEvent = action;
		string java_data = id.ToString();
		string text = string.Empty;
		string text2 = string.Empty;
		// Only id 0 sends "6" and a label text; any other id sends two empty strings.
		if (id == 0)
		{
			text = "6";
			text2 = "礼包";
		}
		// The using blocks dispose the Java proxies once the call returns.
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("buyGemsOfMoney", java_data, text, text2);
			}
		}
	}

	public void orderQuery()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("Query");
	}
}
