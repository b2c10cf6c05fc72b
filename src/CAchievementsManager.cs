using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Unlocks each achievement once, while the player is signed in, when its rule holds.
/// </summary>
public class CAchievementsManager : MonoBehaviour {
    private const int GAME_MODE_COMPUTER = 1;
    private const float FAST_SECONDS = 300;
    // Indexed by the difficulty a game against the computer was played at.
    private static readonly string[] DIFFICULTY_IDS = { "beginner_masterchess", "intermediate_masterchess", "hard_masterchess" };

    public static CAchievementsManager s_oAchievementsManager;

    private readonly HashSet<string> _aUnlocked = new HashSet<string>();

    void Awake() {
        s_oAchievementsManager = this;
    }

    public void checkAchievements(string szId, float fValue = 0) {
        if (!PlayGamesPlatform.Instance.IsAuthenticated() || _aUnlocked.Contains(szId)) {
            return;
        }

        bool bComputer = CMain.s_iGameType == GAME_MODE_COMPUTER;
        int iDifficulty = System.Array.IndexOf(DIFFICULTY_IDS, szId);
        bool bUnlock;
        if (iDifficulty >= 0) {
            bUnlock = bComputer && CMain.s_iDifficulty == iDifficulty;
        } else if (szId == "master_masterchess") {
            bUnlock = _aUnlocked.IsSupersetOf(DIFFICULTY_IDS);
        } else if (szId == "fast_masterchess") {
            bUnlock = bComputer && fValue < FAST_SECONDS;
        } else {
            bUnlock = szId == "welcome_masterchess";
        }

        if (bUnlock) {
            _aUnlocked.Add(szId);
            PlayGamesPlatform.Instance.UnlockAchievement(szId);
        }
    }

    public void showAchievements() {
        Social.ShowAchievementsUI();
    }
}
