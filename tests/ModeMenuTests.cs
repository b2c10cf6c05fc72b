/*
 * Exercises the mode menu reached from the main menu's play button, which the constructor clicks
 * before every test. Difficulty is read both from the menu's selection index and from the static
 * fields the game uses. Each toggle's state is read from its sprite alpha, 1 when on and 0.5 when
 * off. Also covers opening a game in each mode, muting, exiting, corner placement on a wider
 * screen, the screen manager's anchoring, and the game screen's pause, restart and exit.
 */
using System;
using UnityEngine;
using Xunit;

public class ModeMenuTests : GameTest {
    private const string DIFF = "ModeMenu/Mode/Computer/Diff_box/toggle_";

    public ModeMenuTests() {
        click("Menu/but_play");
    }

    private static float[] toggles() {
        return new[] { alpha(DIFF + "easy"), alpha(DIFF + "medium"), alpha(DIFF + "hard") };
    }

    [Fact]
    public void DifficultyTogglesSelectExclusively() {
        Assert.Equal(1, get<CModeMenu>("ModeMenu")._iModeSelected);
        click(DIFF + "hard");
        // Search depth is the selected index plus one: hard is index 2 with depth 3, easy gives
        // depth 1 and medium gives depth 2.
        Assert.Equal((2, 3), (get<CModeMenu>("ModeMenu")._iModeSelected, CModeMenu.s_iSearchDepth));
        Assert.Equal(new[] { 0.5f, 0.5f, 1 }, toggles());
        click(DIFF + "easy");
        Assert.Equal(1, CModeMenu.s_iSearchDepth);
        // The selected toggle clicked again flips off, then is turned on by the listener.
        click(DIFF + "medium");
        click(DIFF + "medium");
        Assert.Equal(2, CModeMenu.s_iSearchDepth);
        Assert.Equal(new[] { 0.5f, 1, 0.5f }, toggles());
    }

    [Fact]
    public void ComputerOpensTheGameWithTheSelectedDifficulty() {
        click(DIFF + "easy");
        click("ModeMenu/Mode/Computer/button");
        Assert.NotNull(GameObject.Find("Game"));
        Assert.Null(GameObject.Find("ModeMenu"));
        // The pair is game type, then difficulty: the Computer button gives type 1, and easy is
        // difficulty 0.
        Assert.Equal((1, 0), (CMain.s_iGameType, CMain.s_iDifficulty));
        // Back in a new mode menu, medium and its depth are selected again.
        CGame.s_oGame.onExit();
        click("Menu/but_play");
        click("ModeMenu/Mode/Computer/button");
        // Difficulty 1 and depth 2 are medium's, not those of the easy chosen in the earlier menu.
        Assert.Equal((1, 2), (CMain.s_iDifficulty, CModeMenu.s_iSearchDepth));
    }

    [Fact]
    public void TwoPlayerOpensTheGameAtDifficultyZero() {
        click(DIFF + "hard");
        // Two-player mode ignores the hard selection and stores difficulty 0.
        click("ModeMenu/Mode/Human/button");
        Assert.NotNull(GameObject.Find("Game"));
        Assert.Equal((0, 0), (CMain.s_iGameType, CMain.s_iDifficulty));
    }

    [Fact]
    public void AudioToggleMutesAndUnmutesEverySound() {
        Assert.Equal(1, alpha("ModeMenu/toggle_audio"));
        click("ModeMenu/toggle_audio");
        CSoundManager.s_aSounds["win"].Play();
        CSoundManager.s_aSounds["game_over"].Play();
        // Muted sounds print nothing; Dispose turns audio back on so the mute does not carry into
        // other tests.
        Assert.DoesNotContain("sound:", _oOut.ToString());
        // A new mode menu starts the toggle in the saved state.
        click("ModeMenu/but_exit");
        click("Menu/but_play");
        Assert.Equal(0.5f, alpha("ModeMenu/toggle_audio"));
        click("ModeMenu/toggle_audio");
        Assert.Equal(1, alpha("ModeMenu/toggle_audio"));
        CSoundManager.s_aSounds["win"].Play();
        Assert.Contains("sound: win", _oOut.ToString());
    }

    [Fact]
    public void ExitGoesBackToTheMainMenu() {
        click("ModeMenu/but_exit");
        Assert.NotNull(GameObject.Find("Menu/but_play"));
        Assert.Null(GameObject.Find("ModeMenu"));
    }

    [Fact]
    public void CornerButtonsMoveRightOnAWiderScreen() {
        Assert.Equal(0, get<Transform>("ModeMenu/but_exit").localPosition.x);
        Screen.width = 800;
        click("ModeMenu/but_exit");
        click("Menu/but_play");
        // The menu built after widening the screen from 640 to 800 places both corner buttons at x
        // 1.6. Precision 4 absorbs float error.
        Assert.Equal(1.6f, get<Transform>("ModeMenu/but_exit").localPosition.x, 4);
        Assert.Equal(1.6f, get<Transform>("ModeMenu/toggle_audio").localPosition.x, 4);
    }

    [Fact]
    public void AnchoringMovesByHalfTheGrowthTowardsTheAnchor() {
        Screen.height = 1280;
        Transform oElement = new GameObject("element").transform;
        screen_manager.anchorElement(oElement, TextAnchor.LowerRight);
        screen_manager.anchorElement(oElement, TextAnchor.MiddleCenter);
        // Only the height grew, from 960 to 1280, so x stays 0; after both calls y is -3.2,
        // rounded to 4 places against float error.
        Assert.Equal((0, -3.2f), (oElement.localPosition.x, (float)Math.Round(oElement.localPosition.y, 4)));
    }
}

public class GameScreenTests : GameTest {
    [Fact]
    public void GameScreenPausesRestartsAndExits() {
        // Opens a game directly, against the computer at difficulty 2, without going through the
        // menus.
        CMain.s_oMain.gotoGame(1, 2);
        CGame oGame = CGame.s_oGame;
        oGame.pauseGame(true);
        Assert.True(oGame._bPaused);
        CInterface.s_oInterface.setInfoVisible(false);
        Assert.Null(GameObject.Find("Game/info"));
        CInterface.s_oInterface.setInfoVisible(true);
        Assert.NotNull(GameObject.Find("Game/info"));
        // restartGame builds a new game that is not paused and keeps the mode and difficulty.
        oGame.restartGame();
        Assert.NotSame(oGame, CGame.s_oGame);
        Assert.False(CGame.s_oGame._bPaused);
        Assert.Equal((1, 2), (CMain.s_iGameType, CMain.s_iDifficulty));
        CGame.s_oGame.onExit();
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.Null(GameObject.Find("Game"));
    }
}
