using UnityEngine;
using Stores;

/// <summary>
/// The start: keeps the game-wide settings, adds the managers to its own object and swaps the screens.
/// </summary>
public class CMain : MonoBehaviour {
    public static CMain s_oMain;
    public static int s_iGameType;
    public static int s_iDifficulty;
    public static bool s_bAudioActive = true;
    public static string s_szLang = "en";

    private GameObject _oCurScreen;

    void Awake() {
        s_oMain = this;
        CLang.setLanguage(s_szLang);

        gameObject.AddComponent<CPurchaser>();
        gameObject.AddComponent<CAdsManager>();
        gameObject.AddComponent<CSoundManager>();
        gameObject.AddComponent<CLoginManager>();
        gameObject.AddComponent<CFacebookManager>();
        gameObject.AddComponent<CLeaderboardManager>();
        gameObject.AddComponent<CAchievementsManager>();

        gotoMenu();
    }

    public void gotoMenu() {
        _loadScreen("prefab/Menu");
    }

    public void gotoModeMenu() {
        _loadScreen("prefab/ModeMenu");
    }

    public void gotoGame(int iMode, int iDifficulty) {
        s_iGameType = iMode;
        s_iDifficulty = iDifficulty;
        _loadScreen("prefab/Game");
    }

    private void _loadScreen(string szPrefab) {
        if (_oCurScreen != null) {
            Destroy(_oCurScreen);
        }
        _oCurScreen = Instantiate(Resources.Load(szPrefab)) as GameObject;
    }
}
