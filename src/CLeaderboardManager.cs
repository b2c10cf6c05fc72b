using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Reports scores to the leaderboard while the player is signed in.
/// </summary>
public class CLeaderboardManager : MonoBehaviour {
    private const string LEADERBOARD_ID = "leaderboard_masterchess";

    public static CLeaderboardManager s_oLeaderboardManager;

    void Awake() {
        s_oLeaderboardManager = this;
    }

    public void sendScore(long iScore) {
        if (PlayGamesPlatform.Instance.IsAuthenticated()) {
            PlayGamesPlatform.Instance.ReportScore(iScore, LEADERBOARD_ID);
        }
    }
}
