using UnityEngine;

/// <summary>
/// The game screen's controller: keeps the paused state, restarts the game or leaves to the menu.
/// </summary>
public class CGame : MonoBehaviour {
    public static CGame s_oGame;
    public bool _bPaused;

    void Awake() {
        s_oGame = this;
    }

    public void pauseGame(bool bPause) {
        _bPaused = bPause;
    }

    public void restartGame() {
        CMain.s_oMain.gotoGame(CMain.s_iGameType, CMain.s_iDifficulty);
    }

    public void onExit() {
        CMain.s_oMain.gotoMenu();
    }
}
