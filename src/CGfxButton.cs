using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A clickable sprite: on mouse up, while enabled, calls its ON_MOUSE_UP listener with the listener's params.
/// </summary>
public class CGfxButton : MonoBehaviour {
    public delegate void ActionWithParam(params object[] aParam);
    private const int ON_MOUSE_UP = 1;

    private readonly Dictionary<int, ActionWithParam> _aCallbacks = new Dictionary<int, ActionWithParam>();
    private readonly Dictionary<int, object[]> _aParams = new Dictionary<int, object[]>();
    private bool _bEnabled = true;

    public void addEventListener(int iEvent, ActionWithParam cbEvent, params object[] aParams) {
        _aCallbacks[iEvent] = cbEvent;
        _aParams[iEvent] = aParams;
    }

    public void enable(bool bEnabled) {
        _bEnabled = bEnabled;
        _setAlpha(bEnabled ? 1 : 0.5f);
    }

    protected void _setAlpha(float fAlpha) {
        SpriteRenderer oSprite = GetComponent<SpriteRenderer>();
        oSprite.color = new Color(oSprite.color.r, oSprite.color.g, oSprite.color.b, fAlpha);
    }

    private void OnMouseUpAsButton() {
        if (_bEnabled) {
            _onClick();
        }
    }

    protected virtual void _onClick() {
        if (_aCallbacks.ContainsKey(ON_MOUSE_UP)) {
            _aCallbacks[ON_MOUSE_UP](_aParams[ON_MOUSE_UP]);
        }
    }
}
