/*
 * Holds persistent player settings and cross-scene state for the game. Awake keeps one instance
 * alive across scene loads, hooks Google Play Games sign-in callbacks and signs in again if an
 * earlier sign-in was stored; Start seeds default PlayerPrefs values and counts launches. Public
 * methods that take one string (referrer, promo code, email, popup answer) update PlayerPrefs or
 * start web requests, while the XML readers fill static lists for cross-promotion and the rate
 * popup from the document held by gameConfigs.mee. Static loaders start their coroutines on mee,
 * so Awake must have run before they are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Prime31;
using UnityEngine;

public class GameConfigs2015 : MonoBehaviour
{
	private void Start()
	{
		// Runs only for a player who already has GivenLives but neither Limit nor
		// PastryCurrentVersion, seeding Limit to 24 and a version value.
		if (PlayerPrefs.HasKey("GivenLives") && !PlayerPrefs.HasKey("Limit") && !PlayerPrefs.HasKey("PastryCurrentVersion"))
		{
			PlayerPrefs.SetFloat("Limit", 24f);
			PlayerPrefs.SetFloat("Trainsimulator2k16CurrentVersion", 1.1f);
		}
		// Each default is written only when its key is missing, so existing progress is never
		// reset; a fresh install starts with distance 0, 10 coins, 3 keys and 1 unlocked mission.
		if (!PlayerPrefs.HasKey(gameConfigs.NoAdsDone))
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "false");
		}
		if (!PlayerPrefs.HasKey(GameEnums.Distance))
		{
			PlayerPrefs.SetInt(GameEnums.Distance, 0);
		}
		if (!PlayerPrefs.HasKey(GameEnums.Coins))
		{
			PlayerPrefs.SetInt(GameEnums.Coins, 10);
		}
		if (!PlayerPrefs.HasKey(GameEnums.Keys))
		{
			PlayerPrefs.SetInt(GameEnums.Keys, 3);
		}
		if (!PlayerPrefs.HasKey(GameEnums.missionsUnlocked))
		{
			PlayerPrefs.SetInt(GameEnums.missionsUnlocked, 1);
		}
		// GetInt falls back to 0, so the first launch stores 1, the next 2, and so on.
		PlayerPrefs.SetInt("gameOpenCount", PlayerPrefs.GetInt("gameOpenCount", 0) + 1);
		// A second launch counter: the first Start stores 1 and each later Start adds one (1, 2,
		// 3).
		if (!PlayerPrefs.HasKey("fbloginandinvite"))
		{
			PlayerPrefs.SetInt("fbloginandinvite", 1);
		}
		else
		{
			PlayerPrefs.SetInt("fbloginandinvite", PlayerPrefs.GetInt("fbloginandinvite", 1) + 1);
		}
	}

	public static event GameConfigs2015.UpdateXML UpdateXMLEvent;

	public static event GameConfigs2015.UpdateXML UpdateLangXMLEvent;

	public static event GameConfigs2015.UpdateXML CheckSkipLevelEvent;

	public static event GameConfigs2015.ClaimedSuccess ClaimedSuccessEvent;

	public static event GameConfigs2015.TesterIam TesterEventIm;

	public static event GameConfigs2015.UpdateXML DownloadFreeCashGame;

	/// <summary>
	/// Setter-only: assigning any value, true or false, just raises UpdateXMLEvent and the value
	/// itself is discarded.
	/// </summary>
	public static bool ShouldUpdateXML
	{
		set
		{
			if (GameConfigs2015.UpdateXMLEvent != null)
			{
				GameConfigs2015.UpdateXMLEvent();
			}
		}
	}

	/// <summary>
	/// The null check skips the call when nothing has subscribed, avoiding a
	/// NullReferenceException.
	/// </summary>
	public static void SetSkipLevel()
	{
		if (GameConfigs2015.CheckSkipLevelEvent != null)
		{
			GameConfigs2015.CheckSkipLevelEvent();
		}
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// mee is set first so static helpers can start coroutines on this instance; DontDestroyOnLoad
	/// keeps the object and its sign-in subscriptions alive across scene changes.
	/// </summary>
	private void Awake()
	{
		GameConfigs2015.mee = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// isNewUser starts true and is cleared only when the marker key from an earlier run
		// exists; the first run writes that key so the next launch reads as a returning player.
		if (PlayerPrefs.HasKey("newuser"))
		{
			GameConfigs2015.isNewUser = false;
		}
		else
		{
			PlayerPrefs.SetString("newuser", "false");
		}
		GPGManager.authenticationSucceededEvent += this.authenticationSucceededEvent;
		GPGManager.userSignedOutEvent += this.userSignedOutEvent;
		GPGManager.authenticationFailedEvent += this.HandleauthenticationFailedEvent;
		// PGS_KEY is written on successful sign-in and deleted on sign-out, so its presence means
		// the player was signed in last session.
		if (PlayerPrefs.HasKey(GameConfigs2015.PGS_KEY))
		{
			PlayGameServices.authenticate();
		}
	}

	/// <summary>
	/// Clearing both show-on-sign-in flags leaves no pending request to show achievements or
	/// leaderboards after a failed sign-in.
	/// </summary>
	private void HandleauthenticationFailedEvent(string error)
	{
		Debug.Log("Kovin Authentication failed because of : " + error);
		GameConfigs2015.ShowAchievementsOnSignIn = false;
		GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
	}

	/// <summary>
	/// The menu SignIn button shows _GPGSSpr[1] when signed in and _GPGSSpr[0] after sign-out, so
	/// the array needs at least two sprites.
	/// </summary>
	private void authenticationSucceededEvent(string param)
	{
		Debug.Log("Unity authenticationSucceededEvent1 " + param);
		PlayerPrefs.SetString(GameConfigs2015.PGS_KEY, param);
		this.PlayerSigned(true);
		if (Application.loadedLevelName == "MenuScene")
		{
			GameObject.Find("SignIn").GetComponent<UnityEngine.UI.Image>().sprite = this._GPGSSpr[1];
		}
	}

	public void PlayerSigned(bool signedIn)
	{
		GameConfigs2015.CSignIn = signedIn;
	}

	private void userSignedOutEvent()
	{
		PlayerPrefs.DeleteKey(GameConfigs2015.PGS_KEY);
		this.PlayerSigned(false);
		if (Application.loadedLevelName == "MenuScene")
		{
			GameObject.Find("SignIn").GetComponent<UnityEngine.UI.Image>().sprite = this._GPGSSpr[0];
		}
	}

	/// <summary>
	/// Both null and an empty string count as success; any error text leaves the share flag unset.
	/// </summary>
	private void finishedSharingEvent(string errorOrNull)
	{
		if (errorOrNull == string.Empty || errorOrNull == null)
		{
			PlayerPrefs.SetInt("gplussharedone", 1);
		}
	}

	public static void moreGames()
	{
		Debug.Log("mg link : " + gameConfigs.menuAdClickLink);
		Application.OpenURL(gameConfigs.menuAdClickLink);
	}

	/// <summary>
	/// Only the exact string "yes" records the rating; any other answer changes nothing.
	/// </summary>
	public void OnRateClicked(string clicked)
	{
		if (string.Equals(clicked, "yes"))
		{
			PlayerPrefs.SetString("rated", "true");
		}
	}

	public void fbdone()
	{
	}

	/// <summary>
	/// processingRef blocks overlapping uploads; referrerstore clears it once its request ends,
	/// whether it succeeded or failed.
	/// </summary>
	public void myreferrer(string myref)
	{
		if (this.processingRef)
		{
			return;
		}
		this.processingRef = true;
		// sentref holds "yes" after a successful upload and otherwise the pending referrer, which
		// is saved before sending so a failed upload can be retried on a later call.
		if (PlayerPrefs.GetString("sentref", "no") != "yes" && myref.Length > 2)
		{
			MonoBehaviour.print("kovin unity got referrer GC2015 =" + myref);
			GameConfigs2015.myrefff = myref;
			PlayerPrefs.SetString("sentref", myref);
			base.StartCoroutine(this.referrerstore(myref));
			return;
		}
		// Retry path: with no usable new referrer, a saved value longer than 3 characters that is
		// not "yes" is sent again.
		if (PlayerPrefs.GetString("sentref", "no") != "yes" && PlayerPrefs.GetString("sentref").Length > 3)
		{
			MonoBehaviour.print("kovin referrer GC2015 failed last time trying now..=" + PlayerPrefs.GetString("sentref"));
			base.StartCoroutine(this.referrerstore(PlayerPrefs.GetString("sentref")));
		}
	}

	/// <summary>
	/// The "yes" result grants 45000 coins only while IsPromocodeUsed is empty, then marks it used;
	/// the fixed code strings below are checked independently of that branch.
	/// </summary>
	public void onPromoCode(string dataa)
	{
		Debug.Log("promo applied=" + dataa);
		if (dataa == "yes")
		{
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", string.Empty)))
			{
				PlayerPrefs.SetString("IsPromocodeUsed", "Used");
				gameConfigs.mee.jarToast("Successfully Promo Code activated..!");
				PlayerPrefs.SetInt("CoinsAvalaibleInGame", PlayerPrefs.GetInt("CoinsAvalaibleInGame") + 45000);
				GameConfigs2015.PromoCodeActivated = true;
			}
			else
			{
				gameConfigs.mee.jarToast("Promo Code already used..!");
			}
		}
		else
		{
			gameConfigs.mee.jarToast("Promo Code Invalid..!");
		}
		if (dataa == "bribevia335")
		{
			PlayerPrefs.SetInt("UnloackedLevelsCount", 35);
		}
		if (dataa == "testertimuz" && GameConfigs2015.TesterEventIm != null)
		{
			GameConfigs2015.TesterEventIm(true);
		}
		if (dataa == "bribevia315")
		{
			PlayerPrefs.SetInt("UnloackedLevelsCount", 15);
		}
		if (dataa == "timuzcoins393")
		{
			PlayerPrefs.SetInt("CoinsAvalaibleInGame", PlayerPrefs.GetInt("CoinsAvalaibleInGame") + 100000);
		}
		// Everything after the first 10 characters is parsed as the level count, e.g.
		// "bribevia3_20" gives Substring(10, 2) = "20" and 20 unlocked levels; a non-numeric tail
		// makes int.Parse throw.
		if (dataa.Contains("bribevia3_"))
		{
			PlayerPrefs.SetInt("UnloackedLevelsCount", int.Parse(dataa.Substring(10, dataa.Length - 10)));
		}
	}

	/// <summary>
	/// The string "no" means the player declined to give an address.
	/// </summary>
	public void OnEmail(string email)
	{
		if (email != "no")
		{
			MonoBehaviour.print("kovin got email and sending =" + email);
			base.StartCoroutine(this.storeEmail(email));
		}
		else
		{
			MonoBehaviour.print("kovin user email not giving..");
		}
	}

	private IEnumerator storeEmail(string email)
	{
		if (email.Contains(".xml"))
		{
			email = email.Split('.')[0];
		}
		WWW www = new WWW("http://mailhost.example/apps/bribevia_emailid.php?emailid=" + email + "&gameno=" + gameConfigs.mee.gameXML_ID);
		// Yielding the WWW suspends the coroutine until the request finishes; only a null error is
		// logged as stored.
		yield return www;
		if (www.error == null)
		{
			MonoBehaviour.print("kovin stored email to server..");
		}
	}

	private IEnumerator referrerstore(string referrer)
	{
		string url;
		// An underscore splits the referrer into source and type, e.g. "abc_xyz" sends abc as the
		// source and xyz as d_type; parts past a second underscore are dropped.
		if (referrer.Contains("_"))
		{
			url = "http://downloads.example/gamedownload/download.php?download_from=" + referrer.Split('_')[0] + "&download_to=" + gameConfigs.gamePackageID + "&d_type=" + referrer.Split('_')[1];
		}
		else
		{
			url = "http://downloads.example/gamedownload/download.php?download_from=" + referrer + "&download_to=" + gameConfigs.gamePackageID;
		}
		WWW www = new WWW(url);
		yield return www;
		// processingRef is cleared before the result is checked so either outcome lets myreferrer
		// run again; only success writes "yes", so a failure keeps the referrer for retry.
		this.processingRef = false;
		if (www.error == null)
		{
			MonoBehaviour.print("kovin stored referrer to server..");
			PlayerPrefs.SetString("sentref", "yes");
		}
		else
		{
			MonoBehaviour.print("kovin Error at referrer to server.." + www.error);
		}
	}

	public void onMenuPageAdEvent()
	{
		// The try block keeps a failure while creating the plus buttons from stopping the XML
		// reading below.
		try
		{
			if (PlusButtonsAPIExample.mee)
			{
				Debug.LogWarning("Creating Button GPlus");
				PlusButtonsAPIExample.mee.CreatePlusButtons();
				PlusButtonsAPIExample.mee.HideButtons();
			}
		}
		catch (Exception)
		{
		}
		GameConfigs2015.newGamesPngLocation = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/gamepngs")[0].Attributes.GetNamedItem("FolderLocation").Value;
		int count = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/newgame").Count;
		GameConfigs2015.allgamesData = new string[count];
		// Installed packages leave their slot null, which refreshNewGameData skips, so index i
		// still matches the i-th newgame node.
		for (int i = 0; i < count; i++)
		{
			XmlNode xmlNode = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/newgame")[i];
			string packageID = xmlNode.Attributes.GetNamedItem("packageID").Value;
			if (!gameConfigs.isGameInstalled(packageID))
			{
				GameConfigs2015.allgamesData[i] = packageID;
			}
		}
		GameConfigs2015.refreshNewGameData();
	}

	public void onLevelCompletePageAdEvent()
	{
	}

	public void onLevelFailPageAdEvent()
	{
	}

	public void onIngamePageEvent()
	{
	}

	public void onOthersPageAdEvent()
	{
	}

	public void OnNoAdsMessageOkay(string strr)
	{
	}

	/// <summary>
	/// Uses the third dot-separated part of the package ID: "com.studio.racer" with folder "imgs/"
	/// gives "imgs/racer.jpg"; an ID with fewer than three parts throws IndexOutOfRangeException.
	/// </summary>
	public static string getPngUrl(string str, string folder)
	{
		return folder + str.Split('.')[2] + ".jpg";
	}

	public static string getLinkToUrl(string str)
	{
		return "market://details?id=" + str;
	}

	/// <summary>
	/// SelectNodes(...)[0] is null when no such node exists, so the free-game and more-games blocks
	/// are optional, while ratepopup must exist or its attribute reads throw.
	/// </summary>
	public void setMoreGames()
	{
		Debug.Log("Free DownLoad:=" + gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/DownLoadFreegame")[0]);
		if (gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/DownLoadFreegame")[0] != null)
		{
			GameConfigs2015.DownLoadFreegameImg = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/DownLoadFreegame")[0].Attributes.GetNamedItem("FreegameImg").Value;
			GameConfigs2015.DownLoadFreegameData = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/DownLoadFreegame")[0].Attributes.GetNamedItem("FreegameLink").Value;
			GameConfigs2015.mee.StartCoroutine(GameConfigs2015.DownloadGameImage());
		}
		if (gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/moregamepngs")[0] != null)
		{
			GameConfigs2015.MoreGamesPngLocation = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/moregamepngs")[0].Attributes.GetNamedItem("FolderLocation").Value;
			int count = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/moregame").Count;
			GameConfigs2015.allMoregamesImgData = new string[count];
			GameConfigs2015.allMoregamesLinkData = new string[count];
			for (int i = 0; i < count; i++)
			{
				XmlNode xmlNode = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/moregame")[i];
				string packageID = xmlNode.Attributes.GetNamedItem("packageID").Value;
				// Entries with a non-empty downloadcoins go to FreeCashGames and FreeCashCoins at
				// matching indexes and leave their image and link slots null; these lists are
				// appended to here, not reset, so a second call adds the entries again.
				if (xmlNode.Attributes.GetNamedItem("downloadcoins") != null && xmlNode.Attributes.GetNamedItem("downloadcoins").Value != string.Empty)
				{
					GameConfigs2015.FreeCashGames.Add(packageID);
					GameConfigs2015.FreeCashCoins.Add(int.Parse(xmlNode.Attributes.GetNamedItem("downloadcoins").Value));
				}
				else
				{
					GameConfigs2015.allMoregamesImgData[i] = GameConfigs2015.getPngUrl(packageID, GameConfigs2015.MoreGamesPngLocation);
					GameConfigs2015.allMoregamesLinkData[i] = GameConfigs2015.getLinkToUrl(packageID);
					// Each listed game gets its own download coroutine, keyed later by its image
					// URL.
					GameConfigs2015.mee.StartCoroutine(GameConfigs2015.loadMgImage(i));
				}
			}
		}
		XmlNode ratePopupNode = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/ratepopup")[0];
		string levelNums = ratePopupNode.Attributes.GetNamedItem("levelNums").Value;
		string[] levels = new string[1];
		GameConfigs2015.Coins_rate = int.Parse(ratePopupNode.Attributes.GetNamedItem("ratecoins").Value);
		GameConfigs2015.Rate_text = ratePopupNode.Attributes.GetNamedItem("ratemsg").Value;
		// levelNums is underscore-separated: "3_7_12" adds 3, 7 and 12 to RateLevels_ex, while "5"
		// adds just 5.
		if (levelNums.Contains("_"))
		{
			levels = levelNums.Split('_');
		}
		else
		{
			levels[0] = levelNums;
		}
		if (levels.Length > 0)
		{
			for (int j = 0; j < levels.Length; j++)
			{
				GameConfigs2015.RateLevels_ex.Add(int.Parse(levels[j]));
			}
		}
		// The share reward reads the same ratecoins and ratemsg attributes as the rate popup, so
		// both pairs hold equal values.
		GameConfigs2015.FBShare_Coins = int.Parse(ratePopupNode.Attributes.GetNamedItem("ratecoins").Value);
		GameConfigs2015.FBShare_text = ratePopupNode.Attributes.GetNamedItem("ratemsg").Value;
	}

	/// <summary>
	/// Resets the picture and current game, then prefers a pending claim in CClaiming; otherwise
	/// picks the first non-null package not yet in the newgames history. If none qualifies,
	/// currenGame stays empty and newGamePic stays null.
	/// </summary>
	public static void refreshNewGameData()
	{
		GameConfigs2015.newGamePic = null;
		GameConfigs2015.currenGame = string.Empty;
		if (PlayerPrefs.GetString("CClaiming", string.Empty) != string.Empty)
		{
			GameConfigs2015.currenGame = PlayerPrefs.GetString("CClaiming");
			string uri = GameConfigs2015.getPngUrl(PlayerPrefs.GetString("CClaiming"), GameConfigs2015.newGamesPngLocation);
			MonoBehaviour.print("--- image load link 111:::" + uri);
			GameConfigs2015.mee.StartCoroutine(GameConfigs2015.loadImage(uri));
			return;
		}
		foreach (string packageID in GameConfigs2015.allgamesData)
		{
			// newgames is an underscore-joined history, and Contains tests for a substring of that
			// whole string.
			if (packageID != null && !PlayerPrefs.GetString("newgames", string.Empty).Contains(packageID))
			{
				GameConfigs2015.currenGame = packageID;
				string uri = GameConfigs2015.getPngUrl(GameConfigs2015.currenGame, GameConfigs2015.newGamesPngLocation);
				MonoBehaviour.print("--- image load link 2222:::" + uri);
				GameConfigs2015.mee.StartCoroutine(GameConfigs2015.loadImage(uri));
				break;
			}
		}
	}

	/// <summary>
	/// Records the pending claim and grows the history, e.g. "" becomes "_a", then "_a_b", before
	/// opening the store page.
	/// </summary>
	public static void downLoadNewGame()
	{
		PlayerPrefs.SetString("CClaiming", GameConfigs2015.currenGame);
		PlayerPrefs.SetString("newgames", PlayerPrefs.GetString("newgames", string.Empty) + "_" + GameConfigs2015.currenGame);
		gameConfigs.mee.jarToast("Come back and Claim after installed the game");
		Application.OpenURL("market://details?id=" + PlayerPrefs.GetString("CClaiming") + "&referrer=TrainSim2016_2lives");
	}

	/// <summary>
	/// Succeeds only when a claim is pending and that package is installed: it moves the ID to
	/// Cdone, clears CClaiming, raises ClaimedSuccessEvent and picks the next game. Otherwise the
	/// store page reopens after 1 second through Invoke, which finds openClaimingGame by its name
	/// string.
	/// </summary>
	public static bool cliamNow()
	{
		GameConfigs2015.currenGame = PlayerPrefs.GetString("CClaiming", string.Empty);
		if (GameConfigs2015.currenGame != string.Empty && gameConfigs.isGameInstalled(GameConfigs2015.currenGame))
		{
			PlayerPrefs.SetString("Cdone", PlayerPrefs.GetString("CClaiming", string.Empty));
			PlayerPrefs.SetString("CClaiming", string.Empty);
			if (GameConfigs2015.ClaimedSuccessEvent != null)
			{
				GameConfigs2015.ClaimedSuccessEvent();
			}
			gameConfigs.mee.jarToast("Congrats! You have earned 2 FREE Lives!");
			GameConfigs2015.currenGame = string.Empty;
			GameConfigs2015.refreshNewGameData();
			return true;
		}
		gameConfigs.mee.jarToast("Install Game to claim Lives.");
		GameConfigs2015.mee.Invoke("openClaimingGame", 1f);
		return false;
	}

	private void openClaimingGame()
	{
		Application.OpenURL("market://details?id=" + PlayerPrefs.GetString("CClaiming") + "&referrer=TrainSim2016_2lives");
	}

	/// <summary>
	/// newGamePic is set only on success; on failure it keeps the null set by refreshNewGameData.
	/// </summary>
	public static IEnumerator loadImage(string url)
	{
		WWW loadpng = new WWW(url);
		yield return loadpng;
		if (loadpng.error == null)
		{
			GameConfigs2015.newGamePic = loadpng.texture;
		}
		else
		{
			Debug.Log("Kovin no Image Loaded.." + loadpng.error);
		}
	}

	public static IEnumerator loadMgImage(int index)
	{
		WWW loadpng = new WWW(GameConfigs2015.allMoregamesImgData[index]);
		yield return loadpng;
		if (loadpng != null && loadpng.error == null)
		{
			// Images are keyed by URL, and the ContainsKey check stops Dictionary.Add from
			// throwing when the same URL loads twice.
			if (!GameConfigs2015.MoreGameImages.ContainsKey(GameConfigs2015.allMoregamesImgData[index]))
			{
				GameConfigs2015.MoreGameImages.Add(GameConfigs2015.allMoregamesImgData[index], loadpng.texture);
			}
		}
	}

	public static IEnumerator DownloadGameImage()
	{
		WWW loadpng = new WWW(GameConfigs2015.DownLoadFreegameImg);
		yield return loadpng;
		if (loadpng != null && loadpng.error == null)
		{
			GameConfigs2015.FreeDownloaadGamePic = loadpng.texture;
		}
	}

	private void loadSnapshotSucceededEvent(GPGSnapshot snapshot)
	{
		Debug.Log("Kovin5 loadSnapshotSucceededEvent");
		Utils.logObject(snapshot);
	}

	private void loadSnapshotFailedEvent(string error)
	{
		Debug.Log("Kovin5 loadSnapshotFailedEvent: " + error);
	}

	private void saveSnapshotSucceededEvent()
	{
		Debug.Log("Kovin5  saveSnapshotSucceededEvent");
	}

	private void saveSnapshotFailedEvent(string error)
	{
		Debug.Log("Kovin5 saveSnapshotFailedEvent: " + error);
	}

	/// <summary>
	/// "yes" acts only while the free-cash popup flag is set; the CurrentFreeCashGame index must
	/// fall inside FreeCashGames, and DownloadFreeCashGame is raised before the store page opens.
	/// </summary>
	public void OnPopupClicked(string dataa)
	{
		if (dataa == "yes")
		{
			if (GameConfigs2015.IsFreeCashPopupOpened)
			{
				GameConfigs2015.IsFreeCashPopupOpened = false;
				PlayerPrefs.SetString("IsGameInstalling", GameConfigs2015.FreeCashGames[PlayerPrefs.GetInt("CurrentFreeCashGame")]);
				if (GameConfigs2015.DownloadFreeCashGame != null)
				{
					GameConfigs2015.DownloadFreeCashGame();
				}
				Application.OpenURL(GameConfigs2015.getLinkToUrl(PlayerPrefs.GetString("IsGameInstalling")));
			}
		}
		else
		{
			GameConfigs2015.IsFreeCashPopupOpened = false;
		}
	}

	/// <summary>
	/// Set in Awake; the static coroutine starters rely on it.
	/// </summary>
	public static GameConfigs2015 mee;

	public static bool isAIActivated = false;

	public static bool isNewUser = true;

	public bool GotUnlimitedLives;

	public static bool isFullMsgCame = false;

	public static bool ShowLeaderBoardsOnSignIn = false;

	public static bool ShowAchievementsOnSignIn = false;

	public static bool IsFreeCashPopupOpened = false;

	public static bool ShowSavedGamessOnSignIn = false;

	public static List<string> FreeCashGames = new List<string>();

	public static List<int> FreeCashCoins = new List<int>();

	public string PushMessage;

	public static bool CSignIn = false;

	public static string myrefff = string.Empty;

	public static bool PromoCodeActivated = false;

	/// <summary>
	/// True while a referrer upload is in flight.
	/// </summary>
	private bool processingRef;

	/// <summary>
	/// PlayerPrefs key whose presence marks a stored Play Games sign-in.
	/// </summary>
	public const string PGS_KEY = "PGSSignedIn";

	private static string newGamesPngLocation = string.Empty;

	/// <summary>
	/// One slot per newgame node, null where the package is already installed.
	/// </summary>
	private static string[] allgamesData;

	public static Dictionary<string, Texture> MoreGameImages = new Dictionary<string, Texture>();

	public static string[] allMoregamesImgData;

	public static string[] allMoregamesLinkData;

	/// <summary>
	/// Package currently offered or being claimed; empty when there is none.
	/// </summary>
	public static string currenGame = string.Empty;

	private static string MoreGamesPngLocation = string.Empty;

	public static string DownLoadFreegameData;

	public static string DownLoadFreegameImg;

	public static Texture newGamePic;

	public static Texture FreeDownloaadGamePic;

	public static List<int> RateLevels_ex = new List<int>();

	public static int Coins_rate;

	public static string Rate_text;

	public static string FBShare_text;

	public static int FBShare_Coins;

	public UnityEngine.Sprite[] _GPGSSpr;

	public delegate void UpdateXML();

	public delegate void UpdateLangXML();

	public delegate void CheckSkipLevel();

	public delegate void ClaimedSuccess();

	public delegate void TesterIam(bool iam);
}
