/*
 * Modal message box. Awake sets a default title and explanation; callers may replace the
 * explanation with setExplText, attach a callback with setConfirmBut, then call startScene. The
 * panel slides up from y -2 to 9.6 while the background dims, and only when that move completes
 * does setClickable allow clicks. A click runs the callback, and exitScene slides the panel back,
 * fades out and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CMessageBox : MonoBehaviour {
    public delegate void ActionWithParam(params object[] aParam);
    private ActionWithParam _oCbCompleted;
    /// <summary>
    /// Stays false until the entry animation finishes, so clicks during the slide-in are ignored.
    /// </summary>
    bool _bClickEnabled;

    private Transform _oNegateBut;
    private Transform _oConfirmBut;
    private Transform _oGeneralPanel;
    private GameObject _oBlackScreen;
    private GameObject _oBlockPanel;
    private Text _oTitle;
    private Text _oExpl;

    private Vector3 _pGeneralPanelPos;

    void Awake() {
        _bClickEnabled = false;
        _oGeneralPanel = transform.Find("general_panel");
        // Hidden position and also the exit target: exitScene moves the panel back to this y
        // before unload destroys the box.
        _pGeneralPanelPos = new Vector3(_oGeneralPanel.localPosition.x, -2.0f, _oGeneralPanel.localPosition.z);
        _oBlackScreen = transform.Find("blackscreen").gameObject;

        _oBlockPanel = transform.Find("blockpanel").gameObject;

        _oTitle = _oGeneralPanel.Find("text_title").Find("Text").GetComponent<Text>();
        _oTitle.text = CLang.TEXT_OOPS;
        ctl_utils.setTextProps(_oTitle, "fonts/arialroundedbd", "402604FF", "050028FF");

        _oExpl = _oGeneralPanel.Find("text_expl").Find("Text").GetComponent<Text>();
        _oExpl.text = CLang.TEXT_VIDEO_NOT_READY;
        ctl_utils.setTextProps(_oExpl, "fonts/arialroundedbd", "402604FF", "050028FF");
    }

    public void unload() {
        Destroy(gameObject);
    }

    public void startScene() {
        // The block panel is on while the box is shown and turned off again in exitScene.
        _oBlockPanel.SetActive(true);

        _oBlackScreen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 0.7f, "time", .5f, "onupdate", "_fadeUpdate"));

        _oGeneralPanel.localPosition = _pGeneralPanelPos;
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", 9.6f, "time", 0.5f, "islocal", true, "easetype", "easeInQuart", "oncomplete", "setClickable", "oncompletetarget", gameObject));
    }

    public void exitScene() {
        _oBlockPanel.SetActive(false);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0.7f, "to", 0.0f, "time", .5f, "onupdate", "_fadeUpdate"));
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", _pGeneralPanelPos.y, "time", .5f, "islocal", true, "easetype", "easeInBack", "oncomplete", "unload", "oncompletetarget", gameObject));
    }

    private void _fadeUpdate(float iValue) {
        _oBlackScreen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, iValue);
    }

    private void setClickable() {
        _bClickEnabled = true;
    }

    public void setExplText(string szText) {
        _oExpl.text = szText;
    }

    /// <summary>
    /// Optional; with no callback set, a click only closes the box.
    /// </summary>
    public void setConfirmBut(ActionWithParam cbCompleted) {
        _oCbCompleted = cbCompleted;
    }

    private void OnMouseOver() {
        // Any left click on the box runs the callback given to setConfirmBut, if any, and closes it.
        if (Input.GetMouseButtonDown(0) && _bClickEnabled) {
            if (_oCbCompleted != null) {
                _oCbCompleted();
            }
            exitScene();
        }
    }
}
