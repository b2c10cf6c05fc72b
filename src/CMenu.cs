using UnityEngine;

/// <summary>
/// Main menu: play opens the mode menu, settings opens the options panel it holds.
/// </summary>
public class CMenu : MonoBehaviour {
    private const int ON_MOUSE_UP = 1;

    private CMenuConfigPanel _oConfigPanel;

    void Awake() {
        GameObject oPanel = Instantiate(Resources.Load("prefab/MenuConfigPanel")) as GameObject;
        oPanel.transform.parent = transform;
        oPanel.SetActive(false);
        _oConfigPanel = oPanel.GetComponent<CMenuConfigPanel>();

        transform.Find("but_play").GetComponent<CGfxButton>().addEventListener(ON_MOUSE_UP, _onPlay);
        transform.Find("but_settings").GetComponent<CGfxButton>().addEventListener(ON_MOUSE_UP, _onSettings);
    }

    private void _onPlay(params object[] aParam) {
        CMain.s_oMain.gotoModeMenu();
    }

    private void _onSettings(params object[] aParam) {
        _oConfigPanel.gameObject.SetActive(true);
        _oConfigPanel.startScene();
    }
}
