// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt): signs the local player in,
// keeps the best score a leaderboard and the unlocked achievements, and prints them as its UI.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesPlatform : ISocialPlatform {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        private bool _bAuthenticated;
        private readonly SortedDictionary<string, long> _aScores = new SortedDictionary<string, long>();
        private readonly SortedSet<string> _aAchievements = new SortedSet<string>();

        public static PlayGamesPlatform Activate() {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public bool IsAuthenticated() => _bAuthenticated;

        public void Authenticate(Action<bool> cbDone) {
            _bAuthenticated = true;
            cbDone(true);
        }

        public void ReportScore(long iScore, string szBoard) {
            if (!_aScores.TryGetValue(szBoard, out long iBest) || iScore > iBest) {
                _aScores[szBoard] = iScore;
            }
        }

        public void UnlockAchievement(string szId) => _aAchievements.Add(szId);

        public void ShowLeaderboardUI() => Console.WriteLine("leaderboard: " + string.Join(", ", _aScores.Select(o => o.Key + " " + o.Value)));

        public void ShowAchievementsUI() => Console.WriteLine("achievements: " + string.Join(", ", _aAchievements));
    }
}
