using System;
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Signs the player in to the game services.
/// </summary>
public class CLoginManager : MonoBehaviour {
    public static CLoginManager s_oLoginManager;

    void Awake() {
        s_oLoginManager = this;
        PlayGamesPlatform.Activate();
    }

    public void access(Action<bool> cbDone) {
        PlayGamesPlatform.Instance.Authenticate(cbDone);
    }
}
