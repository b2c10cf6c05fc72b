/*
 * Drives the end-of-game panel and the in-game message through their prefabs, and checks what each
 * shows, plays and records. The endPanel helper opens a game in the given mode and difficulty,
 * builds the panel and calls init with the winner, times and score. It then waits past the
 * slide-in, so every check sees a settled panel; with bSignedIn it signs in first. Sounds,
 * achievements, leaderboards and ads are read from the captured console output, which keeps
 * growing through a test unless it is cleared.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndPanelTests : GameTest {
    /// <summary>
    /// The white time is in seconds as the panel shows it: the default 83.4567 appears as "01:23",
    /// and the black time of 50 appears as "00:50".
    /// </summary>
    private CEndPanel endPanel(int iMode, int iDifficulty, string szWinner, float fWhiteTime = 83.4567f, bool bSignedIn = false) {
        if (bSignedIn) {
            // Signing in before the game opens is what lets the panels that follow record
            // achievements; a panel made without it records none.
            CLoginManager.s_oLoginManager.access(bOk => { });
        }
        CMain.s_oMain.gotoGame(iMode, iDifficulty);
        CEndPanel oPanel = (UnityEngine.Object.Instantiate(Resources.Load("prefab/EndPanel")) as GameObject).GetComponent<CEndPanel>();
        oPanel.init(szWinner, 50, fWhiteTime, 0, 1234);
        // Waiting 1.1 seconds outlasts the slide-in, so the panel is at its resting y of 9.6 when
        // the checks run.
        _oEngine.Wait(1.1f);
        return oPanel;
    }

    [Fact]
    public void InitPausesShowsTimesAndSlidesIn() {
        endPanel(1, 0, "white");
        Assert.True(CGame.s_oGame._bPaused);
        Assert.Null(GameObject.Find("Game/info"));
        Assert.Equal(9.6f, get<Transform>("EndPanel/general_panel").localPosition.y);
        Assert.Equal(("01:23", "00:50"), (text("EndPanel/general_panel/Content/White/text"), text("EndPanel/general_panel/Content/Black/text")));
        Assert.Equal(("sound: win", CLang.TEXT_CHECKMATE, CLang.TEXT_WHITE_WINS), (_oOut.ToString().Trim(), text("EndPanel/general_panel/text_title"), text("EndPanel/general_panel/text_expl")));
    }

    /// <summary>
    /// Against the computer (mode 1), a black win plays game_over instead of win; a draw reads as
    /// stalemate, and "none" plays no sound and leaves both texts empty.
    /// </summary>
    [Theory]
    [InlineData(0, "black", "sound: win", "CHECKMATE!", "BLACK WINS")]
    [InlineData(1, "black", "sound: game_over", "CHECKMATE!", "BLACK WINS")]
    [InlineData(1, "draw", "sound: game_over", "STALEMATE!", "DRAW")]
    [InlineData(1, "none", "", "", "")]
    public void EachWinnerPlaysItsSoundAndTexts(int iMode, string szWinner, string szSound, string szTitle, string szExpl) {
        endPanel(iMode, 0, szWinner);
        Assert.Equal((szSound, szTitle, szExpl), (_oOut.ToString().Trim(), text("EndPanel/general_panel/text_title"), text("EndPanel/general_panel/text_expl")));
        // Only a black winner's text is tinted, with a red channel of 0x40/255, about 0.25; every
        // other case keeps full red.
        Assert.Equal(szWinner == "black" ? 0x40 / 255f : 1, get<Text>("EndPanel/general_panel/text_expl/Text").color.r);
    }

    [Fact]
    public void AchievementsFollowTheGameWhileSignedIn() {
        // Not signed in yet, so this win leaves the printed achievement list empty.
        endPanel(1, 0, "white", 400);
        Social.ShowAchievementsUI();
        Assert.Contains("achievements: \n", _oOut.ToString());
        endPanel(1, 0, "white", 400, true);
        endPanel(1, 1, "black", 400);
        endPanel(0, 2, "white", 100);
        Social.ShowAchievementsUI();
        // Each achievements line repeats the whole set unlocked so far, in name order. Matching on
        // the trailing newline therefore pins the exact set.
        Assert.Contains("achievements: beginner_masterchess, intermediate_masterchess\n", _oOut.ToString());
        endPanel(1, 2, "white", 100);
        Social.ShowAchievementsUI();
        Social.ShowLeaderboardUI();
        // The hard-difficulty white win in 100 seconds adds three names at once, and the
        // leaderboard holds the score 1234 that was passed to init.
        Assert.Contains("achievements: beginner_masterchess, fast_masterchess, hard_masterchess, intermediate_masterchess, master_masterchess\n", _oOut.ToString());
        Assert.Contains("leaderboard: leaderboard_masterchess 1234", _oOut.ToString());
    }

    [Fact]
    public void RestartShowsTheInterstitialThenANewGame() {
        CEndPanel oPanel = endPanel(1, 2, "white");
        CGame oGame = CGame.s_oGame;
        click("EndPanel/general_panel/Footer/but_restart");
        Assert.Contains("interstitial:", _oOut.ToString());
        // A restart builds a new game object that keeps the mode and difficulty of the old one.
        Assert.NotSame(oGame, CGame.s_oGame);
        Assert.Equal((1, 2), (CMain.s_iGameType, CMain.s_iDifficulty));
        _oEngine.Wait(0.6f);
        Assert.Null(GameObject.Find("EndPanel"));
        CAdsManager.s_oAdsManager.disableInterstitial();
        endPanel(1, 2, "white");
        oGame = CGame.s_oGame;
        // Clearing the capture keeps the first restart's interstitial line from failing the
        // DoesNotContain check below.
        _oOut.GetStringBuilder().Clear();
        click("EndPanel/general_panel/Footer/but_restart");
        Assert.DoesNotContain("interstitial:", _oOut.ToString());
        Assert.NotSame(oGame, CGame.s_oGame);
    }

    [Fact]
    public void HomeOpensTheMainMenu() {
        endPanel(1, 0, "white");
        click("EndPanel/general_panel/Footer/but_home");
        Assert.NotNull(GameObject.Find("Menu/but_play"));
        Assert.Null(GameObject.Find("Game"));
    }

    [Fact]
    public void ShowClosesThePanelAndKeepsThePause() {
        endPanel(1, 0, "white");
        click("EndPanel/general_panel/Footer/but_show");
        _oEngine.Wait(0.6f);
        Assert.Null(GameObject.Find("EndPanel"));
        // Closing through but_show removes only the panel; the game behind it stays paused.
        Assert.True(CGame.s_oGame._bPaused);
    }

    [Fact]
    public void FormatTimeGivesMinutesAndSeconds() {
        // formatTime takes milliseconds and drops the fraction: 83456 is 1 min 23.456 s, so
        // "01:23"; 999 is under a second, so "00:00".
        Assert.Equal(("01:23", "00:00", "59:59"), (ctl_utils.formatTime(83456), ctl_utils.formatTime(999), ctl_utils.formatTime(3599999)));
    }
}

public class MessageTests : GameTest {
    private Transform message(int iMode, string szPlayer) {
        // Only the mode is set and no game is opened; the rows below differ by mode alone, and
        // they give different angles.
        CMain.s_iGameType = iMode;
        GameObject oMessage = UnityEngine.Object.Instantiate(Resources.Load("prefab/Message")) as GameObject;
        oMessage.GetComponent<CMessage>().init(szPlayer, "Check");
        return oMessage.transform;
    }

    /// <summary>
    /// In two-player mode black's message is turned 180 degrees, while against the computer it is
    /// not. White leaves towards negative x and black towards positive x.
    /// </summary>
    [Theory]
    [InlineData(0, "white", 3.06f, -2, 3.4f, 0, -200)]
    [InlineData(0, "black", 9.76f, 21.2f, 15.82f, 180, 212.8f)]
    [InlineData(1, "black", 9.76f, 21.2f, 15.82f, 0, 212.8f)]
    public void MessageSlidesInThenLeavesByTheNearerEdge(int iMode, string szPlayer, float fX, float fY, float fEndY, float fAngle, float fExitX) {
        Transform oMessage = message(iMode, szPlayer);
        Assert.Equal((fX, fY, fAngle), (oMessage.localPosition.x, oMessage.localPosition.y, oMessage.localEulerAngles.z));
        Assert.Equal("Check", text("Message/text"));
        _oEngine.Wait(0.8f);
        Assert.Equal(fEndY, oMessage.localPosition.y, 4);
        oMessage.GetComponent<CMessage>().removeAnimated();
        // The exit takes between 0.4 and 0.6 seconds: the message still exists at 0.4, and by 0.6
        // it has reached its exit x and is gone.
        _oEngine.Wait(0.4f);
        Assert.NotNull(GameObject.Find("Message"));
        _oEngine.Wait(0.2f);
        Assert.Equal(fExitX, oMessage.localPosition.x);
        Assert.Null(GameObject.Find("Message"));
    }
}
