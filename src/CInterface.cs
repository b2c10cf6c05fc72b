using UnityEngine;

/// <summary>
/// The game screen's interface; it shows or hides the info object.
/// </summary>
public class CInterface : MonoBehaviour {
    public static CInterface s_oInterface;

    void Awake() {
        s_oInterface = this;
    }

    public void setInfoVisible(bool bVisible) {
        transform.Find("info").gameObject.SetActive(bVisible);
    }
}
