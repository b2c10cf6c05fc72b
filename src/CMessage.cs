/*
 * Slides one text message onto the side of the board of the player to move, and later slides it
 * off and destroys it. init picks start and end positions from the player colour and turns the
 * message 180 degrees for black in a two-human game. removeAnimated sends it off on whichever side
 * it sits.
 */
using UnityEngine;
using UnityEngine.UI;

public class CMessage : MonoBehaviour {
    private const int GAME_MODE_HUMAN = 0;

    private float _iStartX;
    private float _iStartY;
    private float _iEndY;
    
    private Text _oText;

    void Awake () {
        _oText = transform.Find("text").Find("Text").GetComponent<Text>();
    }

    public void init(string szCurPlayer, string szText) {
        // Any value other than "white" takes the black branch for position.
        if (szCurPlayer == "white") {
            _iStartX = 3.06f;
            _iStartY = -2.0f;
            _iEndY = (_iStartY + 5.4f);
        }else {
            _iStartX = 9.76f;
            _iStartY = 21.2f;
            _iEndY = (_iStartY - 5.38f);
        }

        transform.localPosition = new Vector3(_iStartX, _iStartY, transform.localPosition.z);
        if (szCurPlayer == "black" && CMain.s_iGameType == GAME_MODE_HUMAN) {
            transform.localEulerAngles = new Vector3(0, 0, 180);
        }

        _oText.text = szText;

        iTween.MoveTo(gameObject, iTween.Hash("y", _iEndY, "time", 0.75f, "islocal", true, "easetype", "easeOutCubic"));
    }
    
    public void unload() {
        Destroy(gameObject);
    }

    public void removeAnimated() {
        // 6.4 lies between the two start x values. A white message at x 3.06 leaves left to -200,
        // and a black one at x 9.76 leaves right to 212.8.
        if (transform.localPosition.x > 6.4f) {
            iTween.MoveTo(gameObject, iTween.Hash("x", 212.8f, "time", 0.5, "islocal", true, "easetype", "easeOutCubic", "oncomplete", "unload", "oncompletetarget", gameObject));            
        }else {
            iTween.MoveTo(gameObject, iTween.Hash("x", -200, "time", 0.5, "islocal", true, "easetype", "easeOutCubic", "oncomplete", "unload", "oncompletetarget", gameObject));
        }
    }
}
