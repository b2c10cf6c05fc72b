/*
 * Opens the settings panel from the main menu before each test and waits 1.1 seconds for it to
 * finish sliding in. Tests press the panel's buttons and read back the language and the button
 * alphas (1 enabled, 0.5 disabled). They also read the console lines from sign-in, leaderboard,
 * purchase and ad calls, and check whether the blockpanel, present while a panel is still
 * arriving, is gone. Tests that change purchase or store state before start call boot again, so a
 * fresh engine and menu pick up that state.
 */
using System;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class OptionsPanelTests : GameTest {
    private const string PANEL = "Menu/MenuConfigPanel/general_panel/";

    public OptionsPanelTests() {
        open();
    }

    private void open() {
        click("Menu/but_settings");
        _oEngine.Wait(1.1f);
    }

    private static float[] alphas(params string[] aPaths) {
        return Array.ConvertAll(aPaths, s => alpha(PANEL + s));
    }

    [Fact]
    public void PanelSlidesInAndOutAndOpensAgain() {
        Transform oPanel = get<Transform>("Menu/MenuConfigPanel/general_panel");
        Assert.Equal(9.6f, oPanel.localPosition.y);
        Assert.Equal(0.7f, alpha("Menu/MenuConfigPanel/blackscreen"));
        Assert.Null(GameObject.Find("Menu/MenuConfigPanel/blockpanel"));
        // The panel rests at y 9.6 under a black screen of alpha 0.7. After the exit it has slid
        // to -6, and the panel is removed once 0.6 seconds have passed.
        click(PANEL + "but_exit");
        _oEngine.Wait(0.6f);
        Assert.Null(GameObject.Find("Menu/MenuConfigPanel"));
        Assert.Equal(-6, oPanel.localPosition.y);
        click("Menu/but_settings");
        // Right after reopening, the same transform reads about 24, above its resting spot.
        // Precision 0 allows for the one frame of movement that click steps.
        Assert.Equal(24, oPanel.localPosition.y, 0);
    }

    [Fact]
    public void ArrowChangesTheLanguageLabelsAndFlag() {
        // From English, the right arrow goes to Spanish, which relabels every box and swaps the
        // flag sprite.
        click(PANEL + "Language_box/arrow_r");
        Assert.Equal("es", CMain.s_szLang);
        Assert.Equal(new[] { "OPCIONES", "IDIOMA", "INICIAR SESIÓN", "SOCIAL", "QUITAR ANUNCIOS" }, Array.ConvertAll(new[] { "text_title",
            "Language_box/lang_text", "Login_box/login_text", "Social_box/social_text", "Shop_box/shop_text" }, s => text(PANEL + s)));
        Assert.Equal("but_es", get<SpriteRenderer>(PANEL + "Language_box/language_icon").sprite.name);
    }

    [Fact]
    public void LanguageWrapsAtBothEnds() {
        // The left arrow from English wraps to French, and the right arrow from French wraps back
        // to English.
        click(PANEL + "Language_box/arrow_l");
        Assert.Equal("fr", CMain.s_szLang);
        click(PANEL + "Language_box/arrow_r");
        Assert.Equal("en", CMain.s_szLang);
    }

    [Fact]
    public void SignInEnablesTheSocialButtonsAndUnlocksWelcome() {
        string[] aButtons = { "Login_box/but_login", "Social_box/but_leaderboard", "Social_box/but_achievements" };
        Assert.Equal(new[] { 1, 0.5f, 0.5f }, alphas(aButtons));
        // Signing in dims the login button and enables both social buttons; the achievements list
        // then holds the welcome achievement.
        click(PANEL + "Login_box/but_login");
        Assert.Equal(new[] { 0.5f, 1, 1 }, alphas(aButtons));
        click(PANEL + "Social_box/but_achievements");
        Assert.Contains("achievements: welcome_masterchess", _oOut.ToString());
        // A panel made while signed in starts the same way.
        CMain.s_oMain.gotoMenu();
        open();
        // A panel built after returning to the menu reads the signed-in state and starts with the
        // same alphas.
        Assert.Equal(new[] { 0.5f, 1, 1 }, alphas(aButtons));
    }

    [Fact]
    public void FacebookLogsInOnce() {
        Assert.Equal(1, alpha(PANEL + "Login_box/but_facebook"));
        click(PANEL + "Login_box/but_facebook");
        Assert.True(FB.IsLoggedIn);
        // Once logged in, the button dims, and a second click leaves no blockpanel behind.
        Assert.Equal(0.5f, alpha(PANEL + "Login_box/but_facebook"));
        click(PANEL + "Login_box/but_facebook");
        Assert.Null(GameObject.Find("Menu/MenuConfigPanel/blockpanel"));
    }

    [Fact]
    public void LeaderboardShowsTheBestScore() {
        click(PANEL + "Login_box/but_login");
        CLeaderboardManager.s_oLeaderboardManager.sendScore(42);
        CLeaderboardManager.s_oLeaderboardManager.sendScore(7);
        click(PANEL + "Social_box/but_leaderboard");
        // The leaderboard keeps the higher of 42 and 7, so a lower score sent later does not
        // replace it.
        Assert.Contains("leaderboard: leaderboard_masterchess 42\n", _oOut.ToString());
    }

    [Fact]
    public void AdFreeUnpaidOnlyLiftsTheBlock() {
        click(PANEL + "Shop_box/but_ads_free");
        // With Paid false, the store reports an unpaid purchase. The panel is unblocked, but the
        // button stays enabled and the banner still shows.
        Assert.Contains("purchase: adfree (unpaid)", _oOut.ToString());
        Assert.Null(GameObject.Find("Menu/MenuConfigPanel/blockpanel"));
        Assert.Equal(1, alpha(PANEL + "Shop_box/but_ads_free"));
        Assert.True(CAdsManager.s_oAdsManager.isBannerVisible());
    }

    [Fact]
    public void AdFreePaidRemovesTheAdsAndExits() {
        UnityPurchasing.Paid = true;
        click(PANEL + "Shop_box/but_ads_free");
        Assert.Equal(0.5f, alpha(PANEL + "Shop_box/but_ads_free"));
        Assert.False(Advertisement.Banner.isShowing);
        // After a paid purchase, showInterstitial shows no ad but still runs its callback, which
        // prints "closed".
        CAdsManager.s_oAdsManager.showInterstitial(() => Console.WriteLine("closed"));
        Assert.DoesNotContain("interstitial:", _oOut.ToString());
        Assert.Contains("closed", _oOut.ToString());
        _oEngine.Wait(0.6f);
        // A paid purchase also closes the panel, which is gone after the 0.6-second slide-out.
        Assert.Null(GameObject.Find("Menu/MenuConfigPanel"));
    }

    [Fact]
    public void AdFreeIsDisabledWhenOwnedOrWithoutBanner() {
        UnityPurchasing.Paid = true;
        UnityPurchasing.Purchase("adfree", bPaid => { });
        // Boots again so the purchase made above is already owned when the new menu and panel are
        // built.
        boot();
        open();
        Assert.Equal(0.5f, alpha(PANEL + "Shop_box/but_ads_free"));
        UnityPurchasing.Paid = false;
        // Not owned this time, but with the banner disabled the button is still dimmed.
        CAdsManager.s_oAdsManager.disableBanner();
        CMain.s_oMain.gotoMenu();
        open();
        Assert.Equal(0.5f, alpha(PANEL + "Shop_box/but_ads_free"));
    }

    [Fact]
    public void AdFreeWithTheStoreOfflineOpensTheMessageBox() {
        // Set before boot so the store starts offline; the click then opens the not-ready message
        // box and makes no purchase.
        Environment.SetEnvironmentVariable("STORE_OFFLINE", "1");
        boot();
        open();
        click(PANEL + "Shop_box/but_ads_free");
        Assert.Equal(CLang.TEXT_SHOP_NOT_READY, text("MessageBox/general_panel/text_expl"));
        Assert.DoesNotContain("purchase:", _oOut.ToString());
    }

    [Fact]
    public void MessageBoxClosesOnAClickOnceItHasArrived() {
        CMessageBox oBox = (UnityEngine.Object.Instantiate(Resources.Load("prefab/MessageBox")) as GameObject).GetComponent<CMessageBox>();
        bool bConfirmed = false;
        oBox.setConfirmBut(aParam => bConfirmed = true);
        oBox.startScene();
        Assert.NotNull(GameObject.Find("MessageBox/blockpanel"));
        click("MessageBox");
        // A click before the box has slid in does not confirm; once it rests at y 9.6, a click
        // confirms, and the box then slides out and is removed.
        Assert.False(bConfirmed);
        _oEngine.Wait(0.6f);
        Assert.Equal(9.6f, get<Transform>("MessageBox/general_panel").localPosition.y);
        Assert.Equal(0.7f, alpha("MessageBox/blackscreen"));
        click("MessageBox");
        Assert.True(bConfirmed);
        _oEngine.Wait(0.6f);
        Assert.Null(GameObject.Find("MessageBox"));
    }
}
