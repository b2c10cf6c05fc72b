/*
 * Shows the end-of-game result: on creation it pauses the game, finds its child objects by fixed
 * names, styles their text and registers the three footer button handlers. init must be called
 * afterwards to fill in the winner text and both clocks, play a sound, run achievement checks,
 * submit a leaderboard score and start the entry animation. Every footer button runs exitScene,
 * which blocks input, fades the overlay out and slides the panel down, and unload then destroys
 * the object once the slide completes. Restart and home also hand control back to CGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CEndPanel : MonoBehaviour {
    private const int ON_MOUSE_UP = 1;
    private const int GAME_MODE_HUMAN = 0;

    private GameObject _oBlockPanel;
    private GameObject _oBlackScreen;

    private Transform _oGeneralPanel;

    private Text _oTextTitle;
    private Text _oTextExpl;
    private Text _oWhiteTime;
    private Text _oBlackTime;

    private CGfxButton _oButRestart;
    private CGfxButton _oButHome;
    private CGfxButton _oButShow;

    /// <summary>
    /// Start position for the drop-in animation: the panel's own x and z with y forced to 24, so
    /// startScene and returnScene always begin from the same height above the 9.6 resting y.
    /// </summary>
    private Vector3 _pGeneralPanelPos;

	void Awake() {
        CGame.s_oGame.pauseGame(true);
        _oGeneralPanel = this.transform.Find("general_panel");
        _pGeneralPanelPos = new Vector3(_oGeneralPanel.localPosition.x, 24, _oGeneralPanel.localPosition.z);

        _oBlackScreen = this.transform.Find("blackscreen").gameObject;

        _oTextTitle = _oGeneralPanel.Find("text_title").Find("Text").GetComponent<Text>();
        ctl_utils.setTextProps(_oTextTitle, "fonts/arialroundedbd", "FFFFFFFF", "050028FF");
        
        _oTextExpl = _oGeneralPanel.Find("text_expl").Find("Text").GetComponent<Text>();
        ctl_utils.setTextProps(_oTextExpl, "fonts/arialroundedbd", "FFFFFFFF", "050028FF");

        _oBlockPanel = this.transform.Find("blockpanel").gameObject;

        _oWhiteTime = _oGeneralPanel.Find("Content").Find("White").Find("text").Find("Text").GetComponent<Text>();
        ctl_utils.setTextProps(_oWhiteTime, "fonts/arialroundedbd", "FFFFFFFF", "050028FF");

        _oBlackTime = _oGeneralPanel.Find("Content").Find("Black").Find("text").Find("Text").GetComponent<Text>();
        ctl_utils.setTextProps(_oBlackTime, "fonts/arialroundedbd", "FFFFFFFF", "050028FF");

        Transform oFooter = _oGeneralPanel.Find("Footer");

        _oButRestart = oFooter.Find("but_restart").GetComponent<CGfxButton>();
        _oButRestart.addEventListener(ON_MOUSE_UP, _onRestart);

        _oButHome = oFooter.Find("but_home").GetComponent<CGfxButton>();
        _oButHome.addEventListener(ON_MOUSE_UP, _onExit);

        _oButShow = oFooter.Find("but_show").GetComponent<CGfxButton>();
        _oButShow.addEventListener(ON_MOUSE_UP, _onShow);
	}

    /// <summary>
    /// Both times are multiplied by 1000 before formatting, and white's raw time also feeds the
    /// fast achievement. Winner strings other than "white", "black" or "draw" leave the default
    /// texts and play no sound.
    /// </summary>
    public void init(string szWinner, float iBlackTime, float iWhiteTime, float iBlackScore, float iWhiteScore) {        
        startScene();
        CInterface.s_oInterface.setInfoVisible(false);
        
        // Floored to whole thousandths, so 12.3456 becomes 12345 before formatTime receives it.
        float iTime = Mathf.Floor(iWhiteTime*1000);
        _oWhiteTime.text = ctl_utils.formatTime(iTime);
        iTime = Mathf.Floor(iBlackTime * 1000);
        _oBlackTime.text = ctl_utils.formatTime(iTime);

        if (szWinner == "white") {
            CSoundManager.s_aSounds["win"].Play();
            _oTextTitle.text = CLang.TEXT_CHECKMATE;
            _oTextExpl.text = CLang.TEXT_WHITE_WINS;
        } else if (szWinner == "black") {
            // A black win plays the win sound only in a two-player game, and game_over otherwise.
            if (CMain.s_iGameType == GAME_MODE_HUMAN) {
                CSoundManager.s_aSounds["win"].Play();
            }else {
                CSoundManager.s_aSounds["game_over"].Play();
            }
            _oTextTitle.text = CLang.TEXT_CHECKMATE;
            // Only a black win recolours the title and explanation fill away from the white set in
            // Awake.
            ctl_utils.setTextProps(_oTextTitle, "fonts/arialroundedbd", "402604FF", "050028FF");
            _oTextExpl.text = CLang.TEXT_BLACK_WINS;
            ctl_utils.setTextProps(_oTextExpl, "fonts/arialroundedbd", "402604FF", "050028FF");
        } else if (szWinner == "draw") {
            CSoundManager.s_aSounds["game_over"].Play();
            _oTextTitle.text = CLang.TEXT_STALEMATE;
            _oTextExpl.text = CLang.TEXT_DRAW;
        }
        
        //ACHIEVEMENTS
        CAchievementsManager.s_oAchievementsManager.checkAchievements("beginner_masterchess");
        CAchievementsManager.s_oAchievementsManager.checkAchievements("intermediate_masterchess");
        CAchievementsManager.s_oAchievementsManager.checkAchievements("hard_masterchess");
        CAchievementsManager.s_oAchievementsManager.checkAchievements("master_masterchess");
        CAchievementsManager.s_oAchievementsManager.checkAchievements("fast_masterchess",iWhiteTime);
        
        //LeaderBoard
        CLeaderboardManager.s_oLeaderboardManager.sendScore((long)iWhiteScore);
    }

    public void startScene() {
        // Hides the blocking panel so the footer buttons take clicks; exitScene turns it back on
        // while the panel leaves.
        _oBlockPanel.SetActive(false);
        _oBlackScreen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // iTween calls _fadeUpdate each frame with a value rising from 0 to 0.7, which becomes the
        // overlay's alpha.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 0.7f, "time", 0.5f, "onupdate", "_fadeUpdate"));
        _oGeneralPanel.localPosition = _pGeneralPanelPos;
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", 9.6f, "time", 1f, "islocal", true, "easetype", "easeOutBounce"));
    }

    public void exitScene() {
        _oBlockPanel.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.7f, "to", 0f, "time", 0.5f, "onupdate", "_fadeUpdate"));
        // The "unload" callback on this object destroys the panel once the 0.5 s slide ends, which
        // is the same length as the fade.
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", -6f, "time", 0.5f, "islocal", true, "easetype", "easeInBack", "oncomplete", "unload", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Brings the panel back from the start height with a shorter 0.5 s slide, without restarting
    /// the overlay fade.
    /// </summary>
    public void returnScene() {
        _oBlockPanel.SetActive(false);
        _oGeneralPanel.localPosition = _pGeneralPanelPos;
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", 9.6f, "time", 0.5f, "islocal", true, "easetype", "easeInQuart"));
    }

    void _fadeUpdate(float iValue) {
        _oBlackScreen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, iValue);
    }

    public void unload() {
        Destroy(gameObject);
    }

    private void _onRestart(object[] aParam) {
        exitScene();
        // The restart is passed as the interstitial callback, so it runs only when the ads manager
        // invokes it.
        CAdsManager.s_oAdsManager.showInterstitial(CGame.s_oGame.restartGame);
    }

    private void _onExit(object[] aParam) {
        exitScene();
        CGame.s_oGame.onExit();
    }

    /// <summary>
    /// Only closes the panel; unlike the other two buttons it makes no CGame call.
    /// </summary>
    private void _onShow(object[] aParam) {
        exitScene();
    }	
}
