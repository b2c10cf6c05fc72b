/*
 * Game mode menu. The human button starts a two-player game, and the computer button starts a game
 * against the computer at the selected difficulty. The three difficulty toggles act as one choice:
 * each press sets all three toggle states, the difficulty index passed to gotoGame and the static
 * s_iSearchDepth. The audio toggle and exit button are pinned to the upper-right corner by
 * screen_manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CModeMenu : MonoBehaviour {
    private const int ON_MOUSE_UP = 1;
    private const int GAME_MODE_HUMAN = 0;
    private const int GAME_MODE_COMPUTER = 1;

    private Text _oTitleText;
    private Transform _oExitBut;
    private Transform _oAudioToggle;

    private Transform _oModeContainer;
    private Transform _oHuman;
    private Transform _oComputer;

    private CToggle _oToggleEasy;
    private CToggle _oToggleMedium;
    private CToggle _oToggleHard;

    /// <summary>
    /// Static, so the depth is held by the class rather than by this menu instance; Start resets it
    /// to 2 each time the menu opens.
    /// </summary>
    public static int s_iSearchDepth = 2;
    public int _iModeSelected;

    void Start() {

        // Medium is the default; it and s_iSearchDepth 2 are used if no toggle is pressed.
        _iModeSelected = 1;
        s_iSearchDepth = 2;

        _oExitBut = gameObject.transform.Find("but_exit");
        _oExitBut.GetComponent<CGfxButton>().addEventListener(ON_MOUSE_UP, _onExit);
        screen_manager.anchorElement(_oExitBut, TextAnchor.UpperRight);

        _oAudioToggle = gameObject.transform.Find("toggle_audio");
        _oAudioToggle.GetComponent<CToggle>().addEventListener(ON_MOUSE_UP, _onAudioToggle);
        // The toggle shows the stored audio flag when the menu opens.
        _oAudioToggle.GetComponent<CToggle>().changeState(CMain.s_bAudioActive);
        screen_manager.anchorElement(_oAudioToggle.transform, TextAnchor.UpperRight);

        _oTitleText = gameObject.transform.Find("text_title").Find("Text").GetComponent<Text>();
        _oTitleText.text = CLang.TEXT_GAME_MODE;
        ctl_utils.setTextProps(_oTitleText, "fonts/arialroundedbd", "FFFFFFFF", "050028FF");

        _oModeContainer = gameObject.transform.Find("Mode");
        _oHuman = _oModeContainer.Find("Human").Find("button");
        _oHuman.GetComponent<CGfxButton>().addEventListener(ON_MOUSE_UP, _onButHumanRelease);
       
        _oComputer = _oModeContainer.Find("Computer").Find("button");
        _oComputer.GetComponent<CGfxButton>().addEventListener(ON_MOUSE_UP, _onButComputerRelease);

        _oToggleEasy = _oModeContainer.Find("Computer").Find("Diff_box").Find("toggle_easy").GetComponent<CToggle>();
        _oToggleEasy.addEventListener(ON_MOUSE_UP, _onDifficultyToggle, 0);
        _oToggleMedium = _oModeContainer.Find("Computer").Find("Diff_box").Find("toggle_medium").GetComponent<CToggle>();
        _oToggleMedium.addEventListener(ON_MOUSE_UP, _onDifficultyToggle, 1);

        _oToggleHard = _oModeContainer.Find("Computer").Find("Diff_box").Find("toggle_hard").GetComponent<CToggle>();
        _oToggleHard.addEventListener(ON_MOUSE_UP, _onDifficultyToggle, 2);
    }
    #region Listeners
    /// <summary>
    /// Each toggle passes its index (0, 1 or 2) as the extra listener argument. The search depth is
    /// always index plus one, so hard gives index 2 and depth 3. Any other index matches no case
    /// and changes nothing.
    /// </summary>
    private void _onDifficultyToggle(params object[] aParam) {
        int iDifficulty = System.Convert.ToInt32(aParam[0]);
        switch (iDifficulty) {
            case 0:
                _oToggleEasy.changeState(true);
                _oToggleMedium.changeState(false);
                _oToggleHard.changeState(false);
                _iModeSelected = 0;
                s_iSearchDepth = 1;
                break;

            case 1:
                _oToggleEasy.changeState(false); 
                _oToggleMedium.changeState(true);
                _oToggleHard.changeState(false);
                _iModeSelected = 1;
                s_iSearchDepth = 2;
                break;

            case 2:
                _oToggleEasy.changeState(false);
                _oToggleMedium.changeState(false);
                _oToggleHard.changeState(true);
                _iModeSelected = 2;
                s_iSearchDepth = 3;
                break;
        }
    }

    private void _onButHumanRelease(params object[] aParam) {
        // A human game always passes difficulty 0, whatever toggle is selected.
        CMain.s_oMain.gotoGame(GAME_MODE_HUMAN, 0);
    }

    private void _onButComputerRelease(params object[] aParam) {
        CMain.s_oMain.gotoGame(GAME_MODE_COMPUTER, _iModeSelected);
    }

    private void _onAudioToggle(params object[] aParam) {
        // The flag is passed before it is flipped, so muteAllSounds receives true when audio was
        // on and false when it was off.
        CSoundManager.s_oSoundManager.muteAllSounds(CMain.s_bAudioActive);
        CMain.s_bAudioActive = !CMain.s_bAudioActive;
    }

    private void _onExit(params object[] aParam) {
        CMain.s_oMain.gotoMenu();
    }
    #endregion
}
