using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the game's sounds by name, each on an AudioSource of this object.
/// </summary>
public class CSoundManager : MonoBehaviour {
    public static CSoundManager s_oSoundManager;
    public static Dictionary<string, AudioSource> s_aSounds;

    void Awake() {
        s_oSoundManager = this;
        s_aSounds = new Dictionary<string, AudioSource>();
        foreach (string szName in new[] { "win", "game_over" }) {
            AudioSource oSource = gameObject.AddComponent<AudioSource>();
            oSource.clip = Resources.Load<AudioClip>("sounds/" + szName);
            oSource.mute = !CMain.s_bAudioActive;
            s_aSounds[szName] = oSource;
        }
    }

    public void muteAllSounds(bool bMute) {
        foreach (AudioSource oSource in s_aSounds.Values) {
            oSource.mute = bMute;
        }
    }
}
