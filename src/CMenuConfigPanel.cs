/*
 * Drives the options panel. Awake finds its child objects once, fills their texts from CLang, and
 * enables the login, Facebook, social and ad-free buttons from the Play Games, Facebook and
 * purchase state at that moment. startScene, exitScene and returnScene animate the panel and a
 * dimming black screen with iTween. exitScene ends by deactivating the object rather than
 * destroying it, so the same instance can be shown again. While a login or purchase is pending,
 * the block panel is on, and the matching completion callback turns it off and updates the
 * buttons. The language arrows step through CLang.s_aLanguages, write the choice to CMain.s_szLang
 * and relabel the texts.
 */
using UnityEngine;
using Stores;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Facebook.Unity;

public class CMenuConfigPanel : MonoBehaviour {
    private const int ON_MOUSE_UP = 1;

    /// <summary>
    /// Index into CLang.s_aLanguages of the language shown; it stays 0 if CMain.s_szLang matches no
    /// entry when Awake runs.
    /// </summary>
    private int _iCurLang;

    private GameObject _oBlockPanel;
    private GameObject _oBlackScreen;

    private Transform _oGeneralPanel;
    private Text _oTextTitle;
    private Text _oTextLogin;
    private Text _oTextSocial;
    private Text _oTextLanguage;
    private Text _oTextStore;
    private CGfxButton _oButExit;
    private CGfxButton _oButLogin;
    private CGfxButton _oButFacebook;
    private CGfxButton _oButAchievements;
    private CGfxButton _oButLeaderboard;
    private CGfxButton _oLeftArrow;
    private CGfxButton _oRightArrow;
    private CGfxButton _oButADS;

    private SpriteRenderer _oLanguageIcon;

    /// <summary>
    /// Off-screen start position, using the panel's own x and z with y 24; startScene and
    /// returnScene reset the panel to it before sliding down to y 9.6.
    /// </summary>
    private Vector3 _pGeneralPanelPos;

    void Awake() {
        // LOAD INITIAL PANEL POSITION
        _oGeneralPanel = transform.Find("general_panel");
        _pGeneralPanelPos = new Vector3(_oGeneralPanel.localPosition.x, 24, _oGeneralPanel.localPosition.z);


        // LOAD BLACKSCREEN
        _oBlackScreen = transform.Find("blackscreen").gameObject;


        // EXIT BUTTON
        _oButExit = _oGeneralPanel.Find("but_exit").GetComponent<CGfxButton>();
        _oButExit.addEventListener(ON_MOUSE_UP, _onExit);


        // WIRE TITLE TEXT
        _oTextTitle = _oGeneralPanel.Find("text_title").Find("Text").GetComponent<Text>();
        _oTextTitle.text = CLang.TEXT_OPTIONS;
        ctl_utils.setTextProps(_oTextTitle, "fonts/arialroundedbd", "402604FF", "050028FF");


        // LOAD BLOCK PANEL
        _oBlockPanel = transform.Find("blockpanel").gameObject;


        // LOAD CURRENT LANG
        for (int i = 0; i < CLang.s_aLanguages.Length; i++) {
            string language = CLang.s_aLanguages[i];
            if (language == CMain.s_szLang) {
                _iCurLang = i;
                break;
            }
        }


        // CHANGE LANG COMPONENTS
        _oLanguageIcon = _oGeneralPanel.Find("Language_box").Find("language_icon").GetComponent<SpriteRenderer>();
        // The sprite path is "sprites/lang/but_" followed by the current language code;
        // _onChangeLang builds the same path again after a change.
        _oLanguageIcon.sprite = Instantiate(Resources.Load("sprites/lang/but_" + CMain.s_szLang, typeof(Sprite))) as Sprite;

        _oTextLanguage = _oGeneralPanel.Find("Language_box").Find("lang_text").Find("Text").GetComponent<Text>();
        _oTextLanguage.text = CLang.TEXT_LANG;
        ctl_utils.setTextProps(_oTextLanguage, "fonts/arialroundedbd", "402604FF", "050028FF");

        _oLeftArrow = _oGeneralPanel.Find("Language_box").Find("arrow_l").GetComponent<CGfxButton>();
        _oLeftArrow.addEventListener(ON_MOUSE_UP, _onChangeLang, "left");
        _oRightArrow = _oGeneralPanel.Find("Language_box").Find("arrow_r").GetComponent<CGfxButton>();
        _oRightArrow.addEventListener(ON_MOUSE_UP, _onChangeLang, "right");


        // LOGIN COMPONENTS
        _oTextLogin = _oGeneralPanel.Find("Login_box").Find("login_text").Find("Text").GetComponent<Text>();
        _oTextLogin.text = CLang.TEXT_LOGIN;
        ctl_utils.setTextProps(_oTextLogin, "fonts/arialroundedbd", "402604FF", "050028FF");

        _oTextSocial = _oGeneralPanel.Find("Social_box").Find("social_text").Find("Text").GetComponent<Text>();
        _oTextSocial.text = CLang.TEXT_SOCIAL;
        ctl_utils.setTextProps(_oTextSocial, "fonts/arialroundedbd", "402604FF", "050028FF");

        _oButLogin = _oGeneralPanel.Find("Login_box").Find("but_login").GetComponent<CGfxButton>();
        _oButLogin.addEventListener(ON_MOUSE_UP, _onLogin);
        // Login is offered only while Play Games is not authenticated. Leaderboard and
        // achievements below use the opposite test, and a successful login in _onFinishLoginAccess
        // flips all three.
        if (!PlayGamesPlatform.Instance.IsAuthenticated()) {
            _oButLogin.enable(true);
        }else {
            _oButLogin.enable(false);
        }

        _oButFacebook = _oGeneralPanel.Find("Login_box").Find("but_facebook").GetComponent<CGfxButton>();
        _oButFacebook.addEventListener(ON_MOUSE_UP, _onFacebook);
        if (!FB.IsLoggedIn) {
            _oButFacebook.enable(true);
        }else {
            _oButFacebook.enable(false);
        }

        _oButLeaderboard = _oGeneralPanel.Find("Social_box").Find("but_leaderboard").GetComponent<CGfxButton>();
        _oButLeaderboard.addEventListener(ON_MOUSE_UP, _onLeaderboard);
        if (!PlayGamesPlatform.Instance.IsAuthenticated()) {
            _oButLeaderboard.enable(false);
        }else {
            _oButLeaderboard.enable(true);
        }

        _oButAchievements = _oGeneralPanel.Find("Social_box").Find("but_achievements").GetComponent<CGfxButton>();
        _oButAchievements.addEventListener(ON_MOUSE_UP, _onAchievements);
        if (!PlayGamesPlatform.Instance.IsAuthenticated()) {
            _oButAchievements.enable(false);
        }else {
            _oButAchievements.enable(true);
        }

        
        // STORE COMPONENTS
        _oTextStore = _oGeneralPanel.Find("Shop_box").Find("shop_text").Find("Text").GetComponent<Text>();
        _oTextStore.text = CLang.TEXT_ADS_FREE;
        ctl_utils.setTextProps(_oTextStore, "fonts/arialroundedbd", "402604FF", "050028FF");

        _oButADS = _oGeneralPanel.Find("Shop_box").Find("but_ads_free").GetComponent<CGfxButton>();
        _oButADS.addEventListener(ON_MOUSE_UP, _onADS);
        // Purchase is offered only when there is no "adfree" receipt and the banner is showing;
        // either an owned receipt or a hidden banner disables the button.
        if (CPurchaser.s_oPurchaser.getItemReceipt("adfree") || !CAdsManager.s_oAdsManager.isBannerVisible()) {
            _oButADS.enable(false);
            
        }else {
            _oButADS.enable(true);
        }
    }

    public void unload() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Alpha and position are reset before animating, so this works on the first show and after
    /// exitScene has deactivated the object. The black screen fades to alpha 0.7 over half a second
    /// while the panel bounces down from y 24 to 9.6 over one second.
    /// </summary>
    public void startScene() {
        _oBlockPanel.SetActive(false);

        _oBlackScreen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 0.7f, "time", .5f, "onupdate", "_fadeUpdate"));

        _oGeneralPanel.localPosition = _pGeneralPanelPos;
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", 9.6f, "time", 1.0f, "islocal", true, "easetype", "easeOutBounce"));
    }

    public void exitScene() {
        // The block panel goes on first so no button can be pressed during the half-second slide
        // to y -6; unload then deactivates the object.
        _oBlockPanel.SetActive(true);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0.7f, "to", 0.0f, "time", .5f, "onupdate", "_fadeUpdate"));

        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", -6.0f, "time", .5f, "islocal", true, "easetype", "easeInBack", "oncomplete", "unload", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Same slide as startScene but faster and with no fade, so the black screen keeps whatever
    /// alpha it already has.
    /// </summary>
    public void returnScene() {
        _oBlockPanel.SetActive(false);

        _oGeneralPanel.localPosition = _pGeneralPanelPos;
        iTween.MoveTo(_oGeneralPanel.gameObject, iTween.Hash("y", 9.6f, "time", 0.5f, "islocal", true, "easetype", "easeInQuart"));
    }

    /// <summary>
    /// iTween calls this by name through "onupdate" with each interpolated alpha between 0 and 0.7.
    /// </summary>
    private void _fadeUpdate(float iValue) {
        _oBlackScreen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, iValue);
    }

    private void _onLogin(params object[] aParam) {
        // Input stays blocked until CLoginManager answers through _onFinishLoginAccess, which
        // turns the block panel off whether or not login succeeded.
        _oBlockPanel.SetActive(true);
        CLoginManager.s_oLoginManager.access(_onFinishLoginAccess);
    }

    private void _onFinishLoginAccess(bool success) {
        if (success) {
            _oButLogin.enable(false);
            _oButAchievements.enable(true);
            _oButLeaderboard.enable(true);
            // A successful login also runs the welcome achievement check.
            CAchievementsManager.s_oAchievementsManager.checkAchievements("welcome_masterchess");
        }

        _oBlockPanel.SetActive(false);
    }

    private void _onFacebook(params object[] aParam) {
        if(!FB.IsLoggedIn) {
            _oBlockPanel.SetActive(true);
            CFacebookManager.s_oFacebookManager.accessWithFacebook(_onFinishFacebookAccess);
        }
    }

    /// <summary>
    /// The result argument is not read; the button follows FB.IsLoggedIn after the attempt, and the
    /// block panel is released in every case.
    /// </summary>
    private void _onFinishFacebookAccess(ILoginResult result) {
        if (FB.IsLoggedIn) {
            _oButFacebook.enable(false);
        }

        _oBlockPanel.SetActive(false);
    }

    private void _onLeaderboard(params object[] aParam) {
        Social.ShowLeaderboardUI();
    }

    private void _onAchievements(params object[] aParam) {
        CAchievementsManager.s_oAchievementsManager.showAchievements();
    }

    private void _onADS(params object[] aParam) {
        // If the store is not ready, a message box is shown and nothing is bought.
        if (!CPurchaser.s_oPurchaser.isReady()) {
            _shopPanelNotReadyMsg();
            return;
        }

        // An existing receipt is applied directly, so ads are turned off without a new purchase.
        if (CPurchaser.s_oPurchaser.getItemReceipt("adfree")) {
            _oButADS.enable(false);
            CAdsManager.s_oAdsManager.disableBanner();
            CAdsManager.s_oAdsManager.disableInterstitial();
        }else {
            _oBlockPanel.SetActive(true);
            // The callback is registered before BuyNonConsumable so the purchase result can reach
            // _onADSPurchaseComplete.
            CPurchaser.s_oPurchaser.setFinishPurchaseCallback(_onADSPurchaseComplete);
            CPurchaser.s_oPurchaser.BuyNonConsumable();
        }
    }

    private void _onADSPurchaseComplete(params object[] aParam) {
        _oBlockPanel.SetActive(false);
        print("CPurchaser.s_oPurchaser.getItemReceipt('adfree'):" + CPurchaser.s_oPurchaser.getItemReceipt("adfree"));

        // The callback arguments are not read; the outcome comes from the receipt. A failed or
        // cancelled purchase only releases the block panel and leaves the options open, while a
        // success turns off ads and closes the panel.
        if (CPurchaser.s_oPurchaser.getItemReceipt("adfree")) {
            _oButADS.enable(false);
            CAdsManager.s_oAdsManager.disableBanner();
            CAdsManager.s_oAdsManager.disableInterstitial();
            exitScene();
        }
    }

    private void _shopPanelNotReadyMsg() {
        _oBlockPanel.SetActive(false);

        // The prefab's default explanation text is replaced with the shop message before
        // startScene animates the box in.
        GameObject oMsgBox = Instantiate(Resources.Load("prefab/MessageBox")) as GameObject;
        CMessageBox oMsgBoxScript = oMsgBox.GetComponent<CMessageBox>();
        oMsgBoxScript.setExplText(CLang.TEXT_SHOP_NOT_READY);
        oMsgBoxScript.startScene();
    }

    private void _onExit(params object[] aParam) {
        exitScene();
    }

    private void _onChangeLang(params object[] aParam) {
        if ((string)aParam[0] == "left") {
            _iCurLang--;
        }else {
            _iCurLang++;
        }

        // Wraps at both ends. With three languages, index 2 stepped right becomes 3 and wraps to
        // 0, and index 0 stepped left becomes -1 and wraps to 2.
        if (_iCurLang == CLang.s_aLanguages.Length) {
            _iCurLang = 0;
        }else if(_iCurLang < 0) {
            _iCurLang = CLang.s_aLanguages.Length - 1;
        }

        CMain.s_szLang = CLang.s_aLanguages[_iCurLang];
        // CLang is switched before _refreshLang so the TEXT_ fields it reads already hold the new
        // language.
        CLang.setLanguage(CMain.s_szLang);
        _oLanguageIcon.sprite = Instantiate(Resources.Load("sprites/lang/but_" + CMain.s_szLang, typeof(Sprite))) as Sprite;

        _refreshLang();
    }

    private void _refreshLang() {
        _oTextTitle.text = CLang.TEXT_OPTIONS;
        _oTextLogin.text = CLang.TEXT_LOGIN;
        _oTextSocial.text = CLang.TEXT_SOCIAL;
        _oTextLanguage.text = CLang.TEXT_LANG;
        _oTextStore.text = CLang.TEXT_ADS_FREE;
    }
}
