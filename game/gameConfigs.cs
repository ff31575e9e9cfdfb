/*
 * Loads a remote XML configuration at startup and turns it into ad timing, per-page action lists
 * and popup level lists, then runs those actions whenever a scene reports which page it is on.
 * Start downloads from xmlPaths3; on error loadBackupUrl tries backupLink, and on a second error
 * forlocalXML parses the Resources text asset, so xmlparseNSetData runs at most once per Start.
 * runActions reads the static page lists through loadActions, which calls an Android Java class
 * for native ads, toasts, popups and sharing. Awake must run first because it sets mee, which the
 * parser reads, and it arms a ten-second fallback scene load that shares the LoadedNextScene flag
 * with the delayed menu load.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using UnityEngine.UI;
using UnityEngine.CrashLog;
public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	/// <summary>
	/// Levels that show the subscribe popup; the parser replaces the list from the subcribeon
	/// attribute only when that value is longer than one character.
	/// </summary>
	public List<int> SubscribePopupInThisLevels;
	/// <summary>
	/// Minimum seconds between two AdMob impressions; the adtoaddelay attribute overrides it, and
	/// requestAt and adShownAt are derived from it after parsing.
	/// </summary>
	public int AdmobTimer=90;
	public static string imgLinkTo;
	public static string needChartBoost;
	public string adMobID="admobid";
	public  bool testingBuild=true;
	public static bool ForMobile=true;
	public int rateWithCoins=1;
	public string tempCollect;
	public string tempshareCollect;
	public static int Coins_rate;
	public static string Rate_text;
	
	public static int Rate_Coins;
	public static int Share_Coins;
	public static string Share_text;
	public int gameXML_ID;
	/// <summary>
	/// Set true by the parser when the mpad node's need is "true" or this is a testing build; while
	/// false, the parser schedules the menu scene load itself.
	/// </summary>
	bool needMenuAd=false;
	string menuAdImgPath=string.Empty;
	public static int isFBShareCoinsGive=0;
	public string backupLink="yourcompanypath/allcomman.xml";
	public string xmlPaths3="s3bucketpath/allcomman.xml";
	/// <summary>
	/// Turned on by an 'r' in any page key string; loadActions then alternates AdMob and the
	/// interstitial message instead of always calling showAdmobAd.
	/// </summary>
	bool needAdRotation=false;
	public string supportEmail=string.Empty;
	public static bool LoadedNextScene=false;
	
	/// <summary>
	/// Filled by checkpages with one entry per matching key character, so a repeated digit makes
	/// loadActions run that action twice on the same page.
	/// </summary>
	public static List<string> MENUfs=new List<string>();
	public static List<string> INGAMEfs=new List<string>();
	public static List<string> LEVELCOMPLETEfs=new List<string>();
	public static List<string> LEVELFAILfs=new List<string>();
	public static List<string> OTHERSfs=new List<string>();
	
	public static string MENU_page="menupage";
	public static string INGAME_page="ingamepage";
	public static string LEVELCOMPLETE_page="levelcompletpage";
	public static string LEVELFAIL_page="levelfailpage";
	public static string OTHER_page="otherspage";
	public static string ACTION_Admob="Actionadmob";
	public static string ACTION_Chart="Actionchartboost";
	public static string ACTION_Promo="Actionpromo";
	/// <summary>
	/// Time of the last shown ad; starting at -90 with the default timer of 90 lets the first check
	/// pass as soon as Time.time exceeds 0.
	/// </summary>
	float adShownAt=-90;
	/// <summary>
	/// Delay before requesting the next ad after one is shown: AdmobTimer minus 15, so 75 for the
	/// default 90, which loads the ad before the timer allows it to be shown.
	/// </summary>
	int requestAt=75;
	public static string menuAdClickLink=string.Empty;
	public static string MoreAdClickLink=string.Empty;
	
	public static string myReferrer=string.Empty;
	public static string myEmailJava=string.Empty;
	public static string NoAdsDone="noadsdata";
	public static bool ismoreGamesShowing=false;
	/// <summary>
	/// Set after the first show attempt, so an unready ad triggers only one immediate load request;
	/// later misses wait for the timed nextRequest.
	/// </summary>
	bool firstTimeImpression=false;
	public static bool IsFBLoggedIn=false;
	
	
	public static bool ShowDiscountPopup=false;
	
	
	public static float LcAdDelay=1.3f;
	public static float LfAdDelay=0.7f;
	
	public List<int> ratingPopupInThisLevels=new List<int>{1,7,13,27,39,45,63};
	public List<int> invitePopupInThisLevels=new List<int>{10,18,33,49,57,72,85,99,125,140,155,175,205,230};
	public int ratingTimeInSec;
	/// <summary>
	/// Static, so it stays false across scenes once loadAdmobForMenu has sent its first load;
	/// runActions checks the store version only while it is still true.
	/// </summary>
	static bool firstTimeAdmob=true;
	/// <summary>
	/// Start of the rating popup wait; the parser resets it to the current time, and each prompt
	/// pushes it forward.
	/// </summary>
	float popUpTiming=1f;
	public string gameName="yourgamename";
	public static List<int> ShareLevels_ex=new List<int> ();
	public static List<int> RateLevels_ex=new List<int> ();
	
	public GameObject newExitObjectU5; 
	
	public static int currentLevelNumberU5=0;
	
	public static bool IsSubscribePopupOpened;
	
	/// <summary>
	/// Static guard so the update popup opens at most once per process, however often the menu page
	/// runs.
	/// </summary>
	static bool isUpdatePopupShown=false;
	public static string gamePackageID=string.Empty;
	/// <summary>
	/// Overwritten by the parser from the gameversion attribute and compared with the installed
	/// version name on the menu page.
	/// </summary>
	public static string playStoreVersion="0.1";
	
	public static string [] NewPlayMoreGames={"com.calvivia.cookieparadise","com.calvivia.farmparadise","com.calvivia.cakejam"};
	
	
	void Awake()
	{
		// The object survives scene loads, so its coroutines, OnLevelWasLoaded and the ad timers
		// keep running from the loader scene into later ones.
		DontDestroyOnLoad(gameObject);
		
		mee=this;
		// Fallback: if neither the XML path nor anything else has started the menu load after ten
		// seconds, this coroutine starts it.
		StartCoroutine( loadNextSceneForceFully(10));
	}
	
	/// <summary>
	/// Loop index shared by loadActions and checkpages; neither calls the other, and a call that
	/// nested them would overwrite each other's position.
	/// </summary>
	int k; 
	public GameObject updatePopup;
	string actionn=string.Empty;
	/// <summary>
	/// Rotation state: 1 means the next admob action tries showAdmobAd, 2 means it sends
	/// showInterstitial; a successful AdMob show sets 2 and an interstitial sets 1 again.
	/// </summary>
	int nextRotAdIs=1;
	public void sendGmailFeebBack(string subject,string text){
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		
		jc.CallStatic ("sendGmail",new object[3]{subject,text,supportEmail});
	}
	public static void moreGames(){
		Debug.Log ("moregames...");
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}
	public string shareIconLink="http://share.example/guitarmaster/fb/";
	public GameObject AsyncLoaderObj;
	IEnumerator Start(){
		// This unbraced if governs the whole block below, so the install ping is sent only on
		// mobile and only on the first run that lacks the firsttimeinstall key.
		if(ForMobile==true)
		if(!PlayerPrefs.HasKey("firsttimeinstall"))
		{
			PlayerPrefs.SetString("firsttimeinstall","true");
			StartCoroutine(installstore());
		}
		if(gameName=="yourgamename")
		{
			Debug.LogWarning("Nullll error gamename not mentioned...");
			jarToast("Check: Game name Not mentioned..");
		}
		if(testingBuild==true)
		{
			jarToast("Check: Its Only For Testing, Not a Release Build, All Ads are ON");
		}
		
		if(gameXML_ID==0)
		{
			// With 0 the parser would look up node g0, so the id falls back to 1 and the node
			// gameconfigs/g1 is used instead.
			gameXML_ID=1;
			Debug.LogWarning("Nullll Error...You forgot to change gameXML_ID..?");
			jarToast("Check: Xml ID not Mentioned.");
			
		}
		if(adMobID=="admobid")
		{
			Debug.LogWarning("Nullll Error...Admob ID..?");
			jarToast("Check: Admob ID not Mentioned.");
		}
		WWW www = new WWW (xmlPaths3);
		yield return www;
		
		if (www.error == null)
		{
			xmlparseNSetData (www.text);	
		}
		else
		{
			Debug.Log("Unity XMl S3 ERROR111: " + www.error);
			// The backup coroutine runs only up to its first yield here, so Start goes on to load
			// textAsset before the backup download ends, and forlocalXML can use it if that
			// download fails.
			StartCoroutine(loadBackupUrl());
			Analytics.gua.sendEventHit("gamexml","s3error",null,-1);
		}
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		jc.CallStatic ("SetIDsToJar",new object[2]{adMobID,gameName});
		
		// Loaded on every run, not only on failure, so a missing local copy shows a toast even
		// when the remote XML succeeds.
		textAsset = (TextAsset)Resources.Load (xmlNameInResouse);
		if (textAsset == null) {
			
			jarToast("Check: Not Found "+xmlNameInResouse+" XML in Resource");
		}
		
	}
	IEnumerator loadBackupUrl(){
		WWW www = new WWW (backupLink);
		yield return www;
		
		if (www.error == null)
		{
			Debug.Log("Renlatia xml is loading from backup path");
			xmlparseNSetData (www.text);	
		}
		else
		{
			Debug.Log("Unity XMl Backup ERROR22: " + www.error);
			Analytics.gua.sendEventHit("gamexml","backupsiteerror",null,-1);	 	
			forlocalXML();
		}
	}
	public string xmlNameInResouse="allcommon";
	TextAsset textAsset;
	public XmlDocument xmlDoc;
	
	void showAdmobAd(){
		// The ad may show only after AdmobTimer seconds have passed since adShownAt and when the
		// player has not bought no-ads; with adShownAt 100 and a timer of 90 the next show is
		// allowed after 190.
		if((Time.time>adShownAt+AdmobTimer) && PlayerPrefs.GetString(NoAdsDone)!="true"){
			string AdjarReply;
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			AdjarReply=jc.CallStatic<string>("SHOWADMOB");
			if(AdjarReply==null || AdjarReply==string.Empty)
			{
				jarToast("Error you are using Old Jar file, Take latest Jar from Pellato TM ");
			}
			// Any reply longer than two characters counts as a shown ad; a shorter non-empty reply
			// is treated as not ready.
			if(AdjarReply!=null && AdjarReply.Length>2){
				firstTimeImpression=true;
				nextRotAdIs=2;
				
				adShownAt=Time.time;
				print("prirovex ready showing admob in GameConfigs");
				// Schedules the next load requestAt seconds later, 15 seconds before the timer
				// permits the next show.
				Invoke("nextRequest",requestAt);
			}
			else
			{
				Debug.Log("Renlatia Admob not yet ready in GameConfigs");
				if(firstTimeImpression==false)
				{
					Debug.Log("admob load Again...");
					nextRequest();
					firstTimeImpression=true;
				}
			}
			
		}
		else
		{
			print("prirovex NoAdmobtoDisplay reson=__Noads="+PlayerPrefs.GetString(NoAdsDone));
			// Reached when no ad may show; with ratingTimeInSec 60 and a prompt at time 100,
			// popUpTiming becomes 220 and the next prompt waits until after 280.
			if(ratingTimeInSec!=0)
				if((Time.time>popUpTiming+ratingTimeInSec))
			{
				if(PlayerPrefs.GetString("rated")=="false")
				{
					AndroidJavaClass jc2 = new AndroidJavaClass("com.example.passmsg.MainActivity");
					jc2.CallStatic("SHOWRATING","If you enjoy playing "+gameName+", please take a moment to rate it. Thanks for the support!");
					print("prirovex showing rating2");
					
					popUpTiming=Time.time+(ratingTimeInSec*2);;
				}
				else{
					print("pellato tm already rated..");
					
				}
				
			}
		}
	}
	void nextRequest(){
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		jc.CallStatic("LOADADMOB");
		print("prirovex requesteddd admob...");
	}
	void checkBackKey(){
		// Escape opens the menu ad link and flips ismoreGamesShowing, but is ignored while the
		// subscribe popup is open.
		if( Input.GetKeyDown(KeyCode.Escape) &&IsSubscribePopupOpened==false ){print("done");
			Debug.Log("unity Clicked...onEscp");
			Application.OpenURL(menuAdClickLink);
			if(ismoreGamesShowing==true)
				ismoreGamesShowing=false;
			else
				ismoreGamesShowing=true;
			
		}
	}
	public void loadAdmobForMenu(){
		// Sends the first load request only once, and not at all once no-ads is bought.
		if(firstTimeAdmob==true && PlayerPrefs.GetString(NoAdsDone)!="true"){
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("LOADADMOB");
			print("prirovex frist ad requesteddd admob...");
			
			firstTimeAdmob=false;
		}
		
	}
	// A version name such as 1.10 or 1.0.2, compared part by part; a name of one part counts as N.0.
	static Version versionOf(string name){
		return new Version(name.Contains(".") ? name : name+".0");
	}
	/// <summary>
	/// Records the level, then picks the page's action list by exact string match; an unknown page
	/// string does nothing.
	/// </summary>
	public void runActions(string actionn,int levelNumber){
		currentLevelNumberU5=levelNumber;
		
		if(actionn==MENU_page){
			
			loadActions(MENUfs);
			Analytics.gua.sendEventHit("pagesn","Menu",null,-1);
			// Runs only before the first ad load, which the in-game page triggers, so the update
			// check happens on menu visits before that.
			if(firstTimeAdmob==true){
				AndroidJavaClass jc5gg= new AndroidJavaClass("com.example.passmsg.MainActivity");
				string version = jc5gg.CallStatic<string>("getVersionName");
				
				Debug.Log("Renlatia versions "+versionOf(playStoreVersion)+">"+versionOf(version));
				// Version compares numerically part by part, so a store version 1.10 beats an
				// installed 1.9, which plain string comparison would order the other way.
				if(versionOf(playStoreVersion)>versionOf(version)&& isUpdatePopupShown==false)
				{
					Debug.Log("Renlatia Update version Now..");
					if(updatePopup)
					{
						updatePopup.SetActive(true);
						isUpdatePopupShown=true;
					}
				}
			}
			string jarreferrar;
			AndroidJavaClass jc5 = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jarreferrar=jc5.CallStatic<string>("getReferrernow");
			
			// The referrer from the Java side and the page event go to components on the same
			// object by message name.
			gameObject.SendMessage("myreferrer",jarreferrar);
			gameObject.SendMessage("onMenuPageAdEvent");
		}
		else if(actionn==INGAME_page){
			// The first in-game page visit requests the first ad, so one is loaded before the
			// timer allows a show.
			loadAdmobForMenu();
			
			loadActions(INGAMEfs);
			print("prirovex in Inmgame_________________");
			Analytics.gua.sendEventHit("pagesn","INGame",null,-1);
			gameObject.SendMessage("onIngamePageEvent");
		}
		else if(actionn==LEVELCOMPLETE_page){
			loadActions(LEVELCOMPLETEfs);
			print("prirovex in LEVELCOMPLETE_page_____________________");
			
			
			Analytics.gua.sendEventHit("pagesn","LComplete",null,-1);
			gameObject.SendMessage("onLevelCompletePageAdEvent");
		}
		else if(actionn==LEVELFAIL_page){
			
			loadActions(LEVELFAILfs);
			print("prirovex in LEVELFAIL_page__________________");
			
			Analytics.gua.sendEventHit("pagesn","LFail",null,-1);
			gameObject.SendMessage("onLevelFailPageAdEvent");
		}
		else if(actionn==OTHER_page){
			
			loadActions(OTHERSfs);
			print("prirovex in OTHERS_page__________________");
			
			gameObject.SendMessage("onOthersPageAdEvent");
		}
		
	}
	/// <summary>
	/// Runs each action of one page in list order; entries that match neither admob nor chartboost
	/// are skipped.
	/// </summary>
	void loadActions(List<string> allActions){
		Debug.Log("Renlatia LoadActions Count = "+allActions.Count);
		for(k=0;k<allActions.Count;k++){
			actionn=allActions[k];
			Debug.Log("Renlatia unity Run Action****************"+actionn );
			if(actionn==ACTION_Admob){
				if(needAdRotation==false ){
					
					Debug.Log("Renlatia no Rotation Ads");
					showAdmobAd();
				}
				if(needAdRotation==true ){
					Debug.Log("Renlatia in Rotation Mode="+nextRotAdIs);
					if(nextRotAdIs==1){
						showAdmobAd();
					}
					else if(nextRotAdIs==2)
					{
						// The interstitial runs on the same timer as AdMob, and in a testing build
						// it also shows after no-ads is bought.
						if((Time.time>adShownAt+AdmobTimer) && (PlayerPrefs.GetString(NoAdsDone)!="true" || testingBuild==true))
						{
							nextRotAdIs=1;
							gameObject.SendMessage("showInterstitial");
							adShownAt=Time.time;
							
						}
					}
				}
				
			}else if (actionn==ACTION_Chart){
				// No timer applies here, so this action fires on every visit to a page that lists
				// it, unless no-ads is bought outside a testing build.
				if( (PlayerPrefs.GetString(NoAdsDone)!="true"||testingBuild==true)){
					gameObject.SendMessage("showInterstitial");
					
				}else
				{
					
					Debug.Log("renlatia no chartboost reson=Noads"+PlayerPrefs.GetString(NoAdsDone));
				}
			}
		}
	}
	/// <summary>
	/// Each character picks a page: "1" menu, "2" in-game, "3" level complete, "4" level fail, "5"
	/// others, "r" turns on rotation; "13r" adds the action to the menu and level-complete lists
	/// and enables rotation, and other characters are ignored.
	/// </summary>
	void checkpages(string keyys,string actionn){
		for(k=0;k<keyys.Length;k++){
			if(keyys[k]=='1'){
				MENUfs.Add(actionn);
			}else if(keyys[k]=='2'){
				INGAMEfs.Add(actionn);
			}else if(keyys[k]=='3'){
				LEVELCOMPLETEfs.Add(actionn);
			}
			else if(keyys[k]=='4'){
				LEVELFAILfs.Add(actionn);
			}
			else if(keyys[k]=='5'){
				OTHERSfs.Add(actionn);
			}else if(keyys[k]=='r'){
				needAdRotation=true;
			}
		}
		
	}
	void OnLevelWasLoaded (int level)
	{
		// Every scene load hides the async loader; DontRequireReceiver keeps a missing handler
		// from logging an error.
		AsyncLoaderObj.SendMessage ("hideme", SendMessageOptions.DontRequireReceiver);
		
		// Outside the menu scene the buttons are hidden when their instance exists; the second
		// unbraced if guards only the HideButtons call.
		if(Application.loadedLevelName!="MenuScene")
			if(PlusButtonsAPIExample.mee!=null)
			
			PlusButtonsAPIExample.mee.HideButtons();
	}
	public void showAsyncLoader(){
		AsyncLoaderObj.SendMessage ("showme",SendMessageOptions.DontRequireReceiver);
	}
	void forlocalXML(){
		// Local data shorter than three characters is not parsed, and then no page lists or ad
		// settings are set.
		if(textAsset!=null && textAsset.text.Length>2)
			xmlparseNSetData (textAsset.text);
	}
	void xmlparseNSetData(string wwwtext){
		
		xmlDoc = new XmlDocument();
		// With no resolver, external DTDs and entities in the downloaded text are not fetched.
		xmlDoc.XmlResolver=null;
		
		xmlDoc.LoadXml(wwwtext);
		XmlNode menuAdNode;
		// Only the first mpad node is read; img1 is used for portrait games and img2 otherwise.
		menuAdNode=xmlDoc.SelectNodes("gameconfigs/mpad")[0];
		if(menuAdNode.Attributes.GetNamedItem("need").Value=="true" ||testingBuild==true){
			if(ImageLoader.mee.isPortraitGame==true){
				menuAdImgPath=menuAdNode.Attributes.GetNamedItem("img1").Value;
			}
			else
			{
				menuAdImgPath=menuAdNode.Attributes.GetNamedItem("img2").Value;
			}
			
			needMenuAd=true;
			menuAdClickLink=menuAdNode.Attributes.GetNamedItem("linkto").Value;
			print("menu link to "+menuAdClickLink);
		}
		
		
		// gameXML_ID picks which game node applies, so an id of 3 reads gameconfigs/g3.
		XmlNode gameNode=xmlDoc.SelectNodes("gameconfigs/g"+gameXML_ID)[0];
		// The st value splits on '_' into at least three parts: part 0 goes to the menu ad image
		// load, part 1 holds page keys for the chartboost action, with "0" meaning none, and part
		// 2 holds page keys for the admob action.
		string[] tempData=gameNode.Attributes.GetNamedItem("st").Value.Split('_');
		
		
		
		requestAt=AdmobTimer-15;
		adShownAt=-AdmobTimer;
		try
		{ 
			if(gameNode.Attributes.GetNamedItem("adtoaddelay")!=null){
				string tmp=gameNode.Attributes.GetNamedItem("adtoaddelay").Value;
				if(tmp!=null && tmp.Length>0)
				{
					AdmobTimer=int.Parse(tmp);
				}
			}
			
		}catch (Exception)
		{
			Debug.Log("RenlatiaU5 error no adtoaddelay found in xml..");
		}
		
		// Timers under 15 seconds would make requestAt zero or negative, so they use a 1-second
		// request delay; with 10, requestAt is 1 and adShownAt -1, and with 60, requestAt is 45
		// and adShownAt -60.
		if(AdmobTimer<15){
			requestAt=1;
			adShownAt=-1;
		}else{
			requestAt=AdmobTimer-15;
			adShownAt=-AdmobTimer;
		}
		
		if((needMenuAd==true && tempData[0]!=null) ||testingBuild==true ){
			ImageLoader.mee.loadImageForMenuAd(tempData[0],menuAdImgPath);
		}
		// In a testing build with no chartboost keys, the action is placed on the menu page so it
		// can still be seen.
		if(tempData[1]!=null &&  tempData[1]!="0"){
			checkpages(tempData[1],ACTION_Chart);
		}
		else if(testingBuild==true)
		{
			checkpages("1",ACTION_Chart);
		}
		if(tempData[2]!=null){
			checkpages(tempData[2],ACTION_Admob);
		}
		
		popUpTiming=Time.time;
		
		print("Pellato(TM) Adsetup_200 (23 July 2015),ONE time only");
		// Defaults are written only when a key is missing, so a purchase or rating stored earlier
		// is kept.
		if(!PlayerPrefs.HasKey(NoAdsDone)){
			PlayerPrefs.SetString(NoAdsDone,"false");
		}
		if(!PlayerPrefs.HasKey("rated")){
			PlayerPrefs.SetString("rated","false");	
		}
		if(!PlayerPrefs.HasKey("ratedWithCoins")){
			PlayerPrefs.SetString("ratedWithCoins","false");	
		}
		
		// Without a menu ad the menu scene loads after menuLevelLoadTime; the LoadedNextScene
		// check keeps it from loading twice alongside the ten-second fallback.
		if(needMenuAd==false ){
			Invoke("loadmenusomedelay",ImageLoader.mee.menuLevelLoadTime);
		}
		
		
		
		
		
		
		// A changed levelxmlversion raises the update flag once and stores the new value, so the
		// same version does not raise it again on later starts.
		string levelXMLVersion=mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("levelxmlversion").Value;
		string storedXMLVERSION=PlayerPrefs.GetString("XMLVersionNew",string.Empty);
		
		if(levelXMLVersion!=storedXMLVERSION)
		{
			GameConfigs2015.ShouldUpdateXML=true;
			PlayerPrefs.SetString("XMLVersionNew",levelXMLVersion);
		}
		GameConfigs2015.SetSkipLevel();
		
		
		playStoreVersion=mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("gameversion").Value;
		string isfullscreenn=mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("isfullscreen").Value;
		if(isfullscreenn=="true")
			Screen.fullScreen=true;
		else
			Screen.fullScreen=false;
		// Parsed with the invariant culture, so "1.3" reads as 1.3 even on devices whose locale
		// uses a comma as decimal separator.
		LcAdDelay=float.Parse(mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("lcaddelay").Value,CultureInfo.InvariantCulture);
		LfAdDelay=float.Parse(mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("lfaddelay").Value,CultureInfo.InvariantCulture);
		GameConfigs2015.mee.setMoreGames();
		
		
		
		//subscribeon
		XmlNode skipNode=mee.xmlDoc.SelectNodes("gameconfigs/skip")[0];
		// Values such as "5_12" become the list [5, 12]; a one-character value leaves the
		// inspector list as it is.
		if(skipNode.Attributes.GetNamedItem("subcribeon")!=null && skipNode.Attributes.GetNamedItem("subcribeon").Value.Length>1)
		{
			string subscribeLevels=skipNode.Attributes.GetNamedItem("subcribeon").Value;
			
			string[] levels=subscribeLevels.Split('_');
			
			mee.SubscribePopupInThisLevels=new List<int> ();
			
			for(int i=0;i<levels.Length;i++){
				mee.SubscribePopupInThisLevels.Add(int.Parse(levels[i]));
				
			}	
			
			
		}
		
		
		// A missing attribute keeps the current value, and an empty one sets 0.
		if(skipNode.Attributes.GetNamedItem("fbcoinsgive")!=null)
		{
			if(skipNode.Attributes.GetNamedItem("fbcoinsgive").Value.Length>0)
			{
				isFBShareCoinsGive=int.Parse(skipNode.Attributes.GetNamedItem("fbcoinsgive").Value);
			}
			else{
				isFBShareCoinsGive=0;
			}
		}
		
		//ratepopup
		
		
		XmlNode ratePopupNode=mee.xmlDoc.SelectNodes("gameconfigs/ratepopup")[0];
		tempCollect=ratePopupNode.Attributes.GetNamedItem("levelNums").Value;
		string[] rateLevelNums=new string[1];
		Rate_text=ratePopupNode.Attributes.GetNamedItem("ratemsg").Value;
		// "1_7_13" becomes 1, 7 and 13, and a value without '_' becomes one level; entries are
		// appended to the static list, and a non-numeric entry makes int.Parse throw.
		if(tempCollect.Contains("_"))
		{
			rateLevelNums=tempCollect.Split('_');
		}else{
			rateLevelNums[0]=tempCollect;
		}
		if(rateLevelNums.Length>0){
			for(int i=0;i<rateLevelNums.Length;i++){
				RateLevels_ex.Add(int.Parse(rateLevelNums[i]));
			}
		}
		// A missing or empty ratecoins attribute gives a reward of 1000.
		if( ratePopupNode.Attributes.GetNamedItem("ratecoins") != null && ratePopupNode.Attributes.GetNamedItem("ratecoins").Value.Length > 0)
		{
			Rate_Coins= int.Parse(ratePopupNode.Attributes.GetNamedItem("ratecoins").Value);
		}else{
			Rate_Coins=1000;
		}
		
		
		
		XmlNode sharePopupNode=mee.xmlDoc.SelectNodes("gameconfigs/sharepopup")[0];
		tempshareCollect=sharePopupNode.Attributes.GetNamedItem("levelNums").Value;
		string[] shareLevelNums=new string[1];
		Share_text=sharePopupNode.Attributes.GetNamedItem("sharemsg").Value;
		if(tempshareCollect.Contains("_"))
		{
			shareLevelNums=tempshareCollect.Split('_');
		}else{
			shareLevelNums[0]=tempshareCollect;
		}
		if(shareLevelNums.Length>0){
			for(int i=0;i<shareLevelNums.Length;i++){
				ShareLevels_ex.Add(int.Parse(shareLevelNums[i]));
			}
		}
		// An empty sharecoins value gives a reward of 1000, the same default as the rate reward.
		if( sharePopupNode.Attributes.GetNamedItem("sharecoins").Value != null && sharePopupNode.Attributes.GetNamedItem("sharecoins").Value.Length > 0)
		{
			Share_Coins= int.Parse(sharePopupNode.Attributes.GetNamedItem("sharecoins").Value);
		}else{
			Share_Coins=1000;
		}	
	}
	void loadmenusomedelay(){
		
		Debug.Log("LoadingMenu isOnDemandLevel="+LoadedNextScene);
		// Whichever path starts the menu load first sets the flag, and the other then does
		// nothing.
		if(LoadedNextScene==false)
		{
			LoadedNextScene=true;
			ImageLoader.mee.AsyncOperationObj=	Application.LoadLevelAsync(ImageLoader.mee.menuLevelName);
		}
	}
	IEnumerator loadNextSceneForceFully(float waitTime){
		yield return new WaitForSeconds(waitTime);
		
		if(LoadedNextScene==false)
		{
			LoadedNextScene=true;
			Debug.Log("-- Loading next scene forcefully");
			ImageLoader.mee.AsyncOperationObj=	Application.LoadLevelAsync(ImageLoader.mee.menuLevelName);
		}
	}
	void Update() {
		
		checkBackKey();
	}
	public void clickstorePHP(string to,string typee){
		StartCoroutine( clickstore(to,typee));
		
	}
	IEnumerator clickstore(string to,string typee){
		// The package id, target and click type go in the query string; the result is only logged.
		WWW www = new WWW ("http://tracker.example/gamedownload/click.php?click_from="+gamePackageID+"&click_to="+to+"&click_type="+typee);
		yield return www;
		
		if (www.error == null)
		{
			print("prirovex stored click to server.."+to+" "+typee);
		}
		else
			print("Error at click to server.." +www.error);
	}
	
	/// <summary>
	/// Reports the first install once; a failed request is logged and not retried, since the
	/// firsttimeinstall key is already set.
	/// </summary>
	IEnumerator installstore(){
		WWW www = new WWW ("http://tracker.example/gamedownload/installcount.php?gamesid="+gamePackageID);
		yield return www;
		
		if (www.error == null)
		{
			print("prirovex stored install to server..");
		}
		else
			print("Error at install to server.." +www.error);
	}
	
	public void shareWhatsapp(string msg){
		jarclass("shareWhatsapp",msg);
	}
	public void shareTwitter(string msg){
		jarclass("shareTwitter",msg);
	}
	
	public void shareFBMessenger(string msg){
		jarclass("shareFBMessenger",msg);
	}	
	public void jarToast(string msgg)
	{
		jarclass("showUnityMsg",msgg);
	}
	
	public void jarclass(string method,string msgg){
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		jc.CallStatic(method,msgg);
		
		Debug.Log("JarClass Method="+method+" LogMsg="+msgg);
	}
	public void usePromoCode(string message,string codee)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		
		jc.CallStatic("showPromoCode",message,codee);
	}
	/// <summary>
	/// Only the exact reply "true" counts as installed; any other reply, including null, gives
	/// false.
	/// </summary>
	public static bool isGameInstalled(string gamePackageID)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		
		string isinstalled;
		
		
		isinstalled=jc.CallStatic<string>("isInstalled",gamePackageID);
		
		if(isinstalled=="true")
		{
			return true;
		}
		return false;
	}
	
	public void showCustomPopup(string message,string yesbuttonname,string caclebutonname,string titlee="",string idd=""){
		Debug.Log("showCustomPopup "+idd);
		AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
		// An empty idd sends four arguments and any other value sends five, so the Java side gets
		// the id only when one is given.
		if(idd==string.Empty){jc.CallStatic("SHOWPOPUP",new object[4]{message,yesbuttonname,caclebutonname,titlee});}
		else{jc.CallStatic("SHOWPOPUP",new object[5]{message,yesbuttonname,caclebutonname,titlee,idd});}
	}
}
public enum AN_PlusBtnSize {
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD
}
public enum AN_PlusBtnAnnotation  {
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE,
}
public enum GPGTurnBasedUserMatchStatus  {
	Invited = 0,
	AwaitingTurn,
	YourTurn,
	MatchCompleted
}

public enum GPGTurnBasedMatchStatus {
	AutoMatching = 0,
	Active,
	Complete,
	Canceled,
	Expired,
	Deleted
}

public enum GPGTurnBasedParticipantStatus {
	/// <summary>
	/// Unknown is set to -1 explicitly; the members after NotInvited count up from 0, so Invited is
	/// 1 and Unresponsive is 6.
	/// </summary>
	Unknown = -1,
	NotInvited = 0,
	Invited,
	Joined,
	Declined,
	Left,
	Finished,
	Unresponsive
}
public enum GPGTurnBasedParticipantResultStatus {
	Win = 0,
	Loss,
	Tie,
	None,
	Disconnect,
	Disagreed
}

/// <summary>
/// Plain holder for a sale item: product id, coin amount, image and message, with an empty
/// constructor so fields keep their defaults.
/// </summary>
public class saleInappVo{
	public  string productID=string.Empty;
	
	public int coins;
	public Texture image;
	public string message=string.Empty;
	
	public saleInappVo()
	{
	}
}
