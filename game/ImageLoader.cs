/*
 * Shows an optional full-screen image ad, then loads the menu scene asynchronously while a
 * progress bar tracks the work. loadImageForMenuAd decides: flag 1 with a usable URL downloads the
 * image, otherwise the menu load starts, after menuLevelLoadTime seconds if nonzero. While the
 * image shows, the OnGUI close button or a tap on the image ends the ad and starts the load, a tap
 * also opening the ad link. Update feeds the bar from the download progress first and the level
 * load afterwards.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ImageLoader : MonoBehaviour
{
	private void Awake()
	{
		gameConfigs.gamePackageID = this.gamePackageName;
		// Caching the starting scale lets Update change only x and keep y and z.
		this.progressBarLocalScale = this.ProgressBar.transform.localScale;
	}

	public void loadImageForMenuAd(string menuAdVal, string imageToLoad)
	{
		int menuAdFlag;
		// TryParse leaves 0 on bad input, so a non-numeric flag counts as no ad.
		int.TryParse(menuAdVal, out menuAdFlag);
		if (menuAdFlag == 1 && imageToLoad != null && imageToLoad.Length > 2)
		{
			base.StartCoroutine(this.LoadImage(imageToLoad));
		}
		else
		{
			MonoBehaviour.print("kovin nomenu ad require..");
			if (this.menuLevelLoadTime != 0)
			{
				base.Invoke("loadmenusomedelay", this.menuLevelLoadTime);
			}
			else
			{
				this.loadmenusomedelay();
			}
		}
	}

	private void loadmenusomedelay()
	{
		if (gameConfigs.mee)
		{
			gameConfigs.mee.showAsyncLoader();
		}
		gameConfigs.LoadedNextScene = true;
		// Storing the AsyncOperation switches Update from download progress to level progress.
		this.AsyncOperationObj = Application.LoadLevelAsync(this.menuLevelName);
	}

	private IEnumerator LoadImage(string url)
	{
		this.isShowingMenuAd = true;
		this.www = new WWW(url);
		yield return this.www;
		if (this.www.error == null)
		{
			this.menuImg = new GameObject();
			this.menuImg.AddComponent<GUITexture>();
			// With zero scale a GUITexture draws at its pixelInset, here the full screen.
			this.menuImg.transform.localScale = Vector3.zero;
			this.menuImg.GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
			this.menuImg.transform.position = new Vector3(0f, 0f, 11f);
			this.menuImg.GetComponent<GUITexture>().texture = this.www.texture;
		}
		else
		{
			this.loadmenusomedelay();
			MonoBehaviour.print("kovin pic png NOT loaded IO=" + url);
		}
	}

	private void Start()
	{
		ImageLoader.mee = this;
		gameConfigs.gamePackageID = this.gamePackageName;
		if (this.closeBtn == null || this.closeBtn.normal.background == null)
		{
			Debug.LogWarning("Hello...Pls add Close button image to the CloseBtn style in ImageLoader.cs");
			new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showUnityMsg", "Check: Close Button In ImageLoader.");
		}
	}

	private void OnGUI()
	{
		if (this.menuImg != null)
		{
			// The close button is a width/15 square 10 px from the top, width/12 from one edge: at
			// width 1200 it is 80x80 at x 1100, or x 100 on the left.
			if (!this.closeButtonIsLeftSide && GUI.Button(new Rect(Screen.width - Screen.width / 12, 10f, Screen.width / 15, Screen.width / 15), string.Empty, this.closeBtn))
			{
				this.closeMenuAd();
			}
			if (this.closeButtonIsLeftSide && GUI.Button(new Rect(Screen.width / 12, 10f, Screen.width / 15, Screen.width / 15), string.Empty, this.closeBtn))
			{
				this.closeMenuAd();
			}
		}
	}

	private void closeMenuAd()
	{
		UnityEngine.Object.Destroy(this.menuImg);
		// Disabling the component stops OnGUI and Update, so the button is not drawn again.
		base.enabled = false;
		this.loadmenusomedelay();
		Analytics.gua.sendEventHit("NewAd", "MenuAdClosed", null, -1);
	}

	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			this.checkMenuAdClick(Input.mousePosition);
		}
		if (this.AsyncOperationObj != null)
		{
			// Progress 0.5 gives 0.575 and "57%"; 0.9 gives 1.035, clamped to 1 and "100%".
			this.progressBarLocalScale.x = this.AsyncOperationObj.progress * 1.15f;
			this.progressBarLocalScale.x = Mathf.Clamp(this.progressBarLocalScale.x, 0f, 1f);
			this.ProgressBar.transform.localScale = this.progressBarLocalScale;
			this.ProgressStatus.GetComponent<Text>().text = ((int)(this.progressBarLocalScale.x * 100f)).ToString() + "%";
		}
		if (this.isShowingMenuAd && this.AsyncOperationObj == null && this.www != null)
		{
			this.progressBarLocalScale.x = this.www.progress;
			this.progressBarLocalScale.x = Mathf.Clamp(this.progressBarLocalScale.x, 0f, 1f);
			this.ProgressBar.transform.localScale = this.progressBarLocalScale;
			this.ProgressStatus.GetComponent<Text>().text = ((int)(this.progressBarLocalScale.x * 100f)).ToString() + "%";
		}
	}

	private void checkMenuAdClick(Vector2 position)
	{
		// Taps on the close button are left to OnGUI; y is flipped because Input measures from the
		// bottom, GUI rects from the top.
		if (new Rect(this.closeButtonIsLeftSide ? Screen.width / 12 : Screen.width - Screen.width / 12, 10f, Screen.width / 15, Screen.width / 15).Contains(new Vector2(position.x, Screen.height - position.y)))
		{
			return;
		}
		// GetScreenRect uses bottom-left coordinates like Input.mousePosition, so the raw position
		// is used.
		if (this.menuImg && this.menuImg.GetComponent<GUITexture>() && this.menuImg.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			Analytics.gua.sendEventHit("NewAd", "MenuAdClick", null, -1);
			if (gameConfigs.menuAdClickLink.Length > 2)
			{
				base.enabled = false;
				UnityEngine.Object.Destroy(this.menuImg);
				Analytics.gua.sendEventHit("NewAd", "MenuAdClicked", null, -1);
				// The text after the first '=' identifies the target, e.g. "...?id=com.a.b" sends
				// "com.a.b".
				gameConfigs.mee.clickstorePHP(gameConfigs.menuAdClickLink.Split('=')[1], "menuad");
				if (gameConfigs.menuAdClickLink.Contains("referrer"))
				{
					Application.OpenURL(gameConfigs.menuAdClickLink);
				}
				else
				{
					Application.OpenURL(gameConfigs.menuAdClickLink + "&referrer=" + this.gamePackageName + "_menuad");
				}
				this.loadmenusomedelay();
			}
			else
			{
				MonoBehaviour.print("no link with menu page add.");
				UnityEngine.Object.Destroy(this.menuImg);
				base.enabled = false;
				if (this.menuLevelLoadTime != 0)
				{
					base.Invoke("loadmenusomedelay", this.menuLevelLoadTime);
				}
				else
				{
					this.loadmenusomedelay();
				}
				Analytics.gua.sendEventHit("NewAd", "MenuAdNotfound", null, -1);
			}
		}
	}

	public string menuLevelName = "EnterUrMenupageName";

	public string gamePackageName = "YouPackageName";

	/// <summary>
	/// Seconds to wait before loading when there is no ad or no link; 0 loads at once.
	/// </summary>
	public int menuLevelLoadTime = 1;

	private GameObject menuImg;

	public bool isPortraitGame;

	public GUIStyle closeBtn;

	public static ImageLoader mee;

	public bool closeButtonIsLeftSide;

	public static bool needChartBoost = true;

	public GameObject ProgressBar;

	[HideInInspector]
	public AsyncOperation AsyncOperationObj;

	private Vector3 progressBarLocalScale;

	private WWW www;

	private bool isShowingMenuAd;

	public GameObject ProgressStatus;
}
