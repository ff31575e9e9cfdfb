/*
 * Checks how the game picks its XML config and what the loaded values set up. StartGame tries its
 * addresses in order, first then backup. Config writes a copy of the shipped allcommon.xml with
 * text swapped, so a test can change one attribute or point an image address at a local folder.
 * The other tests follow the loading scene into the menu and cover the first-run prefs, the
 * version event, the menu ad and the per-page action lists. Results are read back from statics,
 * PlayerPrefs and log line counts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConfigTests : GameTest
{
    /// <summary>
    /// This is the store link in the bundled config, so the last case expects it when neither
    /// address gives a config.
    /// </summary>
    const string MenuAdLink = "market://details?id=com.example.drums";

    [Theory]
    [InlineData(true, true, "market://details?id=first")]
    [InlineData(false, true, "market://details?id=backup")]
    [InlineData(false, false, MenuAdLink)]
    public void The_config_comes_from_the_first_address_then_the_backup_then_the_resource(bool first, bool backup, string link)
    {
        // Each loaded copy rewrites the drums package to a marker, so the link shows which source
        // won. A missing file together with a non-address leaves only the bundled resource.
        StartGame(first ? Config(("com.example.drums", "first")) : MissingFile, backup ? Config(("com.example.drums", "backup")) : "no address");
        Assert.Equal(link, gameConfigs.menuAdClickLink);
    }

    [Fact]
    public void The_config_sets_the_page_actions_the_popups_and_the_more_games()
    {
        var pictures = Folder("flute.jpg", "free.png");
        // The page-action string and the ad delay are swapped. The asserts show the delay of 40
        // becoming mee.AdmobTimer and what each page's action list becomes.
        StartGame(Config(("st=\"1_2_13\"", "st=\"1_25_3r\""), ("adtoaddelay=\"90\"", "adtoaddelay=\"40\""),
            ("http://ads.example/moregames/", pictures), ("http://ads.example/freegame.png", pictures + "free.png")));
        Frames(1);
        Assert.Equal(40, gameConfigs.mee.AdmobTimer);
        Assert.Equal(new[] { "Actionchartboost" }, gameConfigs.INGAMEfs);
        Assert.Equal(new[] { "Actionchartboost" }, gameConfigs.OTHERSfs);
        Assert.Equal(new[] { "Actionadmob" }, gameConfigs.LEVELCOMPLETEfs);
        Assert.Empty(gameConfigs.MENUfs);
        Assert.Equal(new[] { 5, 10 }, gameConfigs.mee.SubscribePopupInThisLevels);
        Assert.Equal(new[] { 3, 7 }, gameConfigs.RateLevels_ex);
        Assert.Equal(new[] { 5 }, gameConfigs.ShareLevels_ex);
        Assert.Equal(1.3f, gameConfigs.LcAdDelay);
        Assert.True(Screen.fullScreen);
        // The second more-games link stays null, and MoreGameImages is keyed by the full address
        // of the one picture the folder holds.
        Assert.Equal(new[] { "market://details?id=com.example.flute", null }, GameConfigs2015.allMoregamesLinkData);
        Assert.Equal(new[] { "com.example.banjo" }, GameConfigs2015.FreeCashGames);
        Assert.Equal(new[] { 500 }, GameConfigs2015.FreeCashCoins);
        Assert.Equal(new[] { 3, 7 }, GameConfigs2015.RateLevels_ex);
        Assert.Equal(new[] { pictures + "flute.jpg" }, GameConfigs2015.MoreGameImages.Keys);
        Assert.NotNull(GameConfigs2015.FreeDownloaadGamePic);
    }

    [Fact]
    public void In_rotation_AdMob_takes_turns_with_the_interstitial()
    {
        // Level complete is set to rotate: the first call shows AdMob and a later call shows the
        // interstitial instead.
        StartGame(Config(("st=\"1_2_13\"", "st=\"1_2_3r\"")));
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
        // After 91 * 30 frames the second call leaves the AdMob count at one and logs the
        // interstitial.
        Frames(91 * 30);
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
        Assert.Equal(1, Count("Interstitial ad shown"));
    }

    [Theory]
    [InlineData("0", 1)]
    [InlineData("1", 0)]
    public void Only_a_new_config_version_raises_UpdateXML(string storedVersion, int raised)
    {
        // The final assert shows the config's version is 1. A stored 0 raises UpdateXML once, a
        // stored 1 raises nothing, and either way 1 is saved.
        PlayerPrefs.SetString("XMLVersionNew", storedVersion);
        int count = 0;
        GameConfigs2015.UpdateXMLEvent += () => count++;
        StartGame();
        Assert.Equal(raised, count);
        Assert.Equal("1", PlayerPrefs.GetString("XMLVersionNew"));
    }

    [Fact]
    public void The_first_run_sets_the_starting_prefs_and_toasts_the_missing_settings()
    {
        StartGame();
        // The first start logs the install error once and toasts the missing XML ID.
        Assert.Equal(1, Installs());
        Assert.Equal(1, Count("Plug-in showUnityMsg(Check: Xml ID not Mentioned.)"));
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("Keys"));
        Assert.Equal(1, PlayerPrefs.GetInt("missionsUnlocked"));
        Assert.True(GameConfigs2015.isNewUser);

        // Coins is changed before the restart to show the start-up defaults are written on the
        // first run alone. After the second start Coins is still 4, no second install error
        // appears, gameOpenCount is 2 and isNewUser is false.
        PlayerPrefs.SetInt("Coins", 4);
        Restart();
        StartGame();
        Assert.Equal(1, Installs());
        Assert.Equal(4, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("gameOpenCount"));
        Assert.False(GameConfigs2015.isNewUser);
    }

    /// <summary>
    /// Splitting on the message gives one more piece than it has matches, hence the minus one.
    /// Unlike Count, this also finds the message inside a longer line.
    /// </summary>
    int Installs() => log.ToString().Split("Error at install to server..").Length - 1;

    [Theory]
    [InlineData("640 400", "MenuAdClicked", 1)]
    [InlineData("1200 750", "MenuAdClosed", 0)]
    public void A_click_on_the_menu_ad_opens_its_link_with_a_referrer_and_its_close_button_does_not_and_both_load_the_menu(string click, string hit, int opened)
    {
        // The ad image address is redirected to another config copy so the download returns bytes.
        // The ad then covers the whole 1280 by 800 screen.
        StartGame(Config(("http://ads.example/menuad_landscape.png", Config())));
        var ad = GameObject.Find("New Game Object").GetComponent<GUITexture>();
        Assert.Equal(new Rect(0, 0, 1280, 800), ad.GetScreenRect());
        Assert.NotEmpty(((Texture2D)ad.texture).bytes);

        // 640,400 counts as MenuAdClicked and opens the link with the menu-ad referrer. 1200,750
        // counts as MenuAdClosed and opens nothing. Either way the menu is loaded four frames
        // later.
        Host.Run("click " + click);
        Assert.Equal(1, Count("Analytics hit NewAd/" + hit + "//-1"));
        Assert.Equal(opened, Count("OpenURL " + MenuAdLink + "&referrer=com.example.guitar_menuad"));
        Frames(4);
        Assert.Equal("MenuScene", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("st=\"1_", "st=\"0_")]
    [InlineData("img2=\"http://ads.example/menuad_landscape.png\"", "img2=\"\"")]
    public void Without_the_menu_ad_or_its_picture_the_menu_loads_after_the_load_time_and_the_percent_follows(string from, string to)
    {
        // With no ad to show, the loading scene is still up after 25 frames. Five frames on, the
        // label reads 34%, then 69% and 100% one frame apart, and the menu loads on the next
        // frame.
        StartGame(Config((from, to)));
        Frames(25);
        Assert.Equal("Loading", Application.loadedLevelName);
        var percent = GameObject.Find("ProgressStatus").GetComponent<Text>();
        Frames(5);
        Assert.Equal("34%", percent.text);
        Frames(1);
        Assert.Equal("69%", percent.text);
        Frames(1);
        Assert.Equal("100%", percent.text);
        Frames(1);
        Assert.Equal("MenuScene", Application.loadedLevelName);
    }

    [Fact]
    public void A_menu_ad_left_open_gives_way_to_the_menu_after_ten_seconds()
    {
        StartGame(Config(("http://ads.example/menuad_landscape.png", Config())));
        // With the ad up and no click, the loading scene holds through 290 frames. Within 15 more,
        // the forced load is logged and the menu comes up.
        Frames(290);
        Assert.Equal("Loading", Application.loadedLevelName);
        Frames(15);
        Assert.Equal(1, Count("-- Loading next scene forcefully"));
        Assert.Equal("MenuScene", Application.loadedLevelName);
    }

    [Fact]
    public void The_scene_change_keeps_the_config_object_and_hides_the_G_plus_buttons_outside_the_menu()
    {
        StartGame();
        // After five frames the menu is loaded, AsyncLoaderObj survives the change, ImageLoader is
        // gone, and no G+ hide message has been logged.
        Frames(5);
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("AsyncLoaderObj"));
        Assert.Null(GameObject.Find("ImageLoader"));
        Assert.Equal(0, Count("G+ buttons hidden"));

        // A string tap on the menu logs the level-complete page line once.
        Host.Run("Guitar String4");
        Assert.Equal(1, Count("prirovex in LEVELCOMPLETE_page_____________________"));

        // Loading a scene other than the menu logs the G+ hide message.
        Engine.AddScene("Level", () => { });
        Engine.LoadScene("Level");
        Assert.Equal(1, Count("G+ buttons hidden"));
    }
}
