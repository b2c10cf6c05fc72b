using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Logs the player in with Facebook.
/// </summary>
public class CFacebookManager : MonoBehaviour {
    public static CFacebookManager s_oFacebookManager;

    void Awake() {
        s_oFacebookManager = this;
    }

    public void accessWithFacebook(FacebookDelegate<ILoginResult> cbDone) {
        FB.LogInWithReadPermissions(new[] { "public_profile" }, cbDone);
    }
}
