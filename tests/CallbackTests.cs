/*
 * Drives the game's plug-in callbacks with Host.Run, passing a method name and its argument text.
 * Each test then checks the saved PlayerPrefs, the static GameConfigs2015 fields, and how many
 * times a line appears in the captured log. Every test calls StartGame first, so the config has
 * loaded before any callback runs. Lines such as "answer isInstalled true" set what later install
 * queries return, which is how the claim and menu tests switch between cases. The sign-in test
 * calls Restart between two starts, so only the saved prefs carry over.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CallbackTests : GameTest
{
    [Fact]
    public void A_yes_promo_code_gives_its_coins_only_once()
    {
        StartGame();
        // The same code is sent twice. The first call pays the coins and the second finds the code
        // used, so each message is logged exactly once.
        Host.Run("gameConfigs onPromoCode yes");
        Host.Run("gameConfigs onPromoCode yes");
        Assert.Equal(45000, PlayerPrefs.GetInt("CoinsAvalaibleInGame"));
        Assert.Equal(1, Count("Plug-in showUnityMsg(Successfully Promo Code activated..!)"));
        Assert.Equal(1, Count("Plug-in showUnityMsg(Promo Code already used..!)"));
    }

    [Theory]
    [InlineData("bribevia3_20", 20)]
    [InlineData("bribevia315", 15)]
    public void A_level_code_unlocks_that_many_levels(string code, int levels)
    {
        StartGame();
        // For both codes the unlocked count equals the number the test passes in, and the
        // invalid-code toast is still expected once alongside the unlock.
        Host.Run("gameConfigs onPromoCode " + code);
        Assert.Equal(levels, PlayerPrefs.GetInt("UnloackedLevelsCount"));
        Assert.Equal(1, Count("Plug-in showUnityMsg(Promo Code Invalid..!)"));
    }

    [Fact]
    public void The_other_plug_in_callbacks_keep_what_they_are_given()
    {
        StartGame();
        Host.Run("gameConfigs OnRateClicked yes");
        Assert.Equal("true", PlayerPrefs.GetString("rated"));

        // The referrer is both saved under sentref and logged.
        Host.Run("gameConfigs myreferrer com.example.piano_menuad");
        Assert.Equal("com.example.piano_menuad", PlayerPrefs.GetString("sentref"));
        Assert.Equal(1, Count("kovin unity got referrer GC2015 =com.example.piano_menuad"));

        Host.Run("gameConfigs OnEmail player@mail.example");
        // An answer of "no" logs the refusal line instead of the email line.
        Host.Run("gameConfigs OnEmail no");
        Assert.Equal(1, Count("kovin got email and sending =player@mail.example"));
        Assert.Equal(1, Count("kovin user email not giving.."));

        // The flag is set first so the click handler sees an open free-cash popup. The handler
        // saves the first free-cash game from the config, opens its store page and clears the
        // flag.
        GameConfigs2015.IsFreeCashPopupOpened = true;
        Host.Run("gameConfigs OnPopupClicked yes");
        Assert.Equal("com.example.banjo", PlayerPrefs.GetString("IsGameInstalling"));
        Assert.Equal(1, Count("OpenURL market://details?id=com.example.banjo"));
        Assert.False(GameConfigs2015.IsFreeCashPopupOpened);
    }

    [Fact]
    public void A_claim_gives_the_lives_only_once_the_game_is_installed()
    {
        // The newgames picture address points at a local folder holding piano.jpg. One frame after
        // the menu page picks piano, newGamePic is loaded.
        StartGame(Config(("http://ads.example/newgames/", Folder("piano.jpg"))));
        Host.Run("gameConfigs runActions menupage 1");
        Assert.Equal("com.example.piano", GameConfigs2015.currenGame);
        Frames(1);
        Assert.NotNull(GameConfigs2015.newGamePic);
        Host.Run("gameConfigs downLoadNewGame");
        Assert.Equal(1, Count("OpenURL market://details?id=com.example.piano&referrer=TrainSim2016_2lives"));

        // A claim before the install only toasts. After 31 more frames the same store link is
        // opened a second time.
        Host.Run("gameConfigs cliamNow");
        Assert.Equal(1, Count("Plug-in showUnityMsg(Install Game to claim Lives.)"));
        Frames(31);
        Assert.Equal(2, Count("OpenURL market://details?id=com.example.piano&referrer=TrainSim2016_2lives"));

        int claimed = 0;
        // The handler is subscribed after the failed claim, so the counter sees only the
        // successful one.
        GameConfigs2015.ClaimedSuccessEvent += () => claimed++;
        Host.Run("answer isInstalled true");
        Host.Run("gameConfigs cliamNow");
        Assert.Equal(1, claimed);
        Assert.Equal("com.example.piano", PlayerPrefs.GetString("Cdone"));
        Assert.Equal(1, Count("Plug-in showUnityMsg(Congrats! You have earned 2 FREE Lives!)"));
        // After the claim, the claimed package is stored under Cdone and currenGame moves on to
        // the next game offered.
        Assert.Equal("com.example.violin", GameConfigs2015.currenGame);
    }

    [Fact]
    public void The_menu_offers_only_games_that_are_not_installed()
    {
        StartGame();
        // With every install query answering true, no game qualifies and currenGame stays empty.
        Host.Run("answer isInstalled true");
        Host.Run("gameConfigs runActions menupage 1");
        Assert.Equal("", GameConfigs2015.currenGame);
    }

    [Fact]
    public void A_signed_in_player_is_signed_in_again_at_wake_and_shown_on_the_menu()
    {
        StartGame();
        Assert.False(GameConfigs2015.CSignIn);
        Host.Run("gameConfigs authenticationSucceededEvent player1");
        // The restart keeps the saved sign-in, so the second start signs in again without a
        // callback.
        Restart();
        StartGame();
        Assert.True(GameConfigs2015.CSignIn);
        Assert.Equal("local player", PlayerPrefs.GetString("PGSSignedIn"));

        // Five frames let the menu scene load, so the SignIn image exists.
        Frames(5);
        var signIn = GameObject.Find("SignIn").GetComponent<Image>();
        // Signing out swaps the sprite and deletes PGSSignedIn; signing in again swaps the sprite
        // back.
        Host.Run("gameConfigs userSignedOutEvent");
        Assert.Equal("signed out", signIn.sprite.name);
        Assert.False(PlayerPrefs.HasKey("PGSSignedIn"));
        Host.Run("gameConfigs authenticationSucceededEvent player1");
        Assert.Equal("signed in", signIn.sprite.name);
        Host.Run("gameConfigs HandleauthenticationFailedEvent no network");
        Assert.Equal(1, Count("Kovin Authentication failed because of : no network"));
    }
}
