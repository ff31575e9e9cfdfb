/*
 * Runs page actions against the shipped config, which the constructor loads. runActions takes a
 * page name and a level number, and each test counts the Plug-in, ad and analytics lines this
 * logs. "answer" commands set what a later plug-in call returns, which is how the not-ready,
 * version and install cases are reached. The last test checks the device bridge by the exact
 * argument lists it logs.
 */
using UnityEngine;
using Xunit;

public class PageTests : GameTest
{
    // The shipped config: the interstitial on the in-game page, AdMob on the menu and level complete pages.
    public PageTests() => StartGame();

    [Fact]
    public void Each_page_runs_the_actions_that_the_config_names_for_it()
    {
        // The in-game page shows the interstitial and also requests an AdMob load. The fail and
        // others pages add no ad lines.
        Host.Run("gameConfigs runActions ingamepage 1");
        Assert.Equal(1, Count("Interstitial ad shown"));
        Assert.Equal(1, Count("Plug-in LOADADMOB()"));
        Host.Run("gameConfigs runActions levelfailpage 1");
        Host.Run("gameConfigs runActions otherspage 1");
        Assert.Equal(1, Count("Interstitial ad shown"));
        Assert.Equal(0, Count("Plug-in SHOWADMOB()"));

        // The level number passed in is stored in currentLevelNumberU5, and the page is logged as
        // LComplete.
        Host.Run("gameConfigs runActions levelcompletpage 2");
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
        Assert.Equal(2, gameConfigs.currentLevelNumberU5);
        Assert.Equal(1, Count("Analytics hit pagesn/LComplete//-1"));
    }

    [Fact]
    public void AdMob_waits_for_its_timer_and_asks_for_a_rating_meanwhile()
    {
        gameConfigs.mee.ratingTimeInSec = 1;
        // Two back-to-back level completes show AdMob only once, and there is no rating yet.
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
        Assert.Equal(0, Count("prirovex showing rating2"));

        // Thirty frames later, with ratingTimeInSec at 1, the next call asks for a rating instead
        // of showing AdMob.
        Frames(30);
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
        Assert.Equal(1, Count("Plug-in SHOWRATING(If you enjoy playing yourgamename, please take a moment to rate it. Thanks for the support!)"));

        // After 75 * 30 more frames a load has been requested, but the call still shows no second
        // ad. It shows one only after a further 15 * 30.
        Frames(75 * 30);
        Assert.Equal(1, Count("Plug-in LOADADMOB()"));
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
        Frames(15 * 30);
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(2, Count("Plug-in SHOWADMOB()"));
    }

    [Fact]
    public void An_AdMob_ad_that_is_not_ready_is_asked_for_again()
    {
        // Once SHOWADMOB is answered, level complete requests a load and toasts the
        // outdated-library message.
        Host.Run("answer SHOWADMOB");
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(1, Count("Plug-in LOADADMOB()"));
        Assert.Equal(1, Count("Plug-in showUnityMsg(Error you are using Old Jar file, Take latest Jar from Pellato TM )"));
    }

    [Fact]
    public void The_no_ads_purchase_stops_AdMob()
    {
        // With noadsdata set to "true", AdMob is skipped and the reason is logged.
        PlayerPrefs.SetString("noadsdata", "true");
        Host.Run("gameConfigs runActions levelcompletpage 1");
        Assert.Equal(0, Count("Plug-in SHOWADMOB()"));
        Assert.Equal(1, Count("prirovex NoAdmobtoDisplay reson=__Noads=true"));
    }

    [Theory]
    [InlineData("0.9", true)]
    [InlineData("1.0", false)]
    [InlineData("1.0.1", false)]
    public void The_menu_page_shows_the_update_popup_only_when_the_store_version_is_newer(string installed, bool shown)
    {
        // The popup appears for installed 0.9 but not for 1.0 or 1.0.1. In each case the menu page
        // also logs the invite referrer and shows AdMob once.
        Host.Run("answer getVersionName " + installed);
        Host.Run("gameConfigs runActions menupage 1");
        Assert.Equal(shown, GameObject.Find("UpdatePopup") != null);
        Assert.Equal(1, Count("kovin unity got referrer GC2015 =com.example.friend_invite"));
        Assert.Equal(1, Count("Plug-in SHOWADMOB()"));
    }

    [Theory]
    [InlineData(false, 1, true)]
    [InlineData(true, 0, false)]
    public void The_back_key_opens_the_more_games_link_unless_the_subscribe_popup_is_open(bool subscribeOpen, int opened, bool showing)
    {
        // While the subscribe popup is open, Escape opens nothing and leaves ismoreGamesShowing
        // false.
        gameConfigs.IsSubscribePopupOpened = subscribeOpen;
        Host.Run("key Escape");
        Assert.Equal(opened, Count("OpenURL market://details?id=com.example.drums"));
        Assert.Equal(showing, gameConfigs.ismoreGamesShowing);
    }

    [Fact]
    public void More_games_open_the_config_link_and_the_developer_page()
    {
        // More games opens both the config link and the developer page.
        Host.Run("gameConfigs moreGames");
        Assert.Equal(1, Count("OpenURL market://details?id=com.example.drums"));
        Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en"));
    }

    [Fact]
    public void The_device_bridge_hands_each_call_to_the_plug_in()
    {
        Host.Run("gameConfigs shareWhatsapp Hear my song");
        Host.Run("gameConfigs sendGmailFeebBack Hello Great game");
        Host.Run("gameConfigs usePromoCode Enter code");
        Host.Run("gameConfigs showCustomPopup Rate? Yes No");
        Host.Run("gameConfigs showCustomPopup Rate? Yes No Title id7");
        // The logged calls show how the words become arguments. sendGmail gets an empty third
        // argument, and SHOWPOPUP gets an empty fourth unless a title and id follow.
        Assert.Equal(1, Count("Plug-in shareWhatsapp(Hear my song)"));
        Assert.Equal(1, Count("Plug-in sendGmail(Hello, Great game, )"));
        Assert.Equal(1, Count("Plug-in showPromoCode(Enter, code)"));
        Assert.Equal(1, Count("Plug-in SHOWPOPUP(Rate?, Yes, No, )"));
        Assert.Equal(1, Count("Plug-in SHOWPOPUP(Rate?, Yes, No, Title, id7)"));
        Assert.False(gameConfigs.isGameInstalled("com.example.piano"));
        // isGameInstalled returns whatever the plug-in answers, false until told true.
        Host.Run("answer isInstalled true");
        Assert.True(gameConfigs.isGameInstalled("com.example.piano"));
    }
}
