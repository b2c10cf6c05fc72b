// Stand-in for the free iTween asset: a tween is a component on its object that moves a value or the local
// position linearly over "time" seconds (easetype is taken and not applied), sends "onupdate" with the value
// each frame, then "oncomplete" to "oncompletetarget" (else to its own object) and removes itself.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
    private Hashtable _oArgs;
    private bool _bMove;
    private Vector3 _vFrom;
    private Vector3 _vTo;
    private float _fElapsed;

    public static Hashtable Hash(params object[] aArgs) {
        Hashtable oHash = new Hashtable();
        for (int i = 0; i + 1 < aArgs.Length; i += 2) {
            oHash[aArgs[i]] = aArgs[i + 1];
        }
        return oHash;
    }

    public static void ValueTo(GameObject oTarget, Hashtable oArgs) {
        _start(oTarget, oArgs, false, new Vector3(_float(oArgs, "from", 0), 0, 0), new Vector3(_float(oArgs, "to", 0), 0, 0));
    }

    public static void MoveTo(GameObject oTarget, Hashtable oArgs) {
        Vector3 vPos = oTarget.transform.localPosition;
        _start(oTarget, oArgs, true, vPos, new Vector3(_float(oArgs, "x", vPos.x), _float(oArgs, "y", vPos.y), _float(oArgs, "z", vPos.z)));
    }

    private static float _float(Hashtable oArgs, string szKey, float fDefault) {
        return oArgs.ContainsKey(szKey) ? Convert.ToSingle(oArgs[szKey]) : fDefault;
    }

    // A new tween of the same kind replaces the one running on that object.
    private static void _start(GameObject oTarget, Hashtable oArgs, bool bMove, Vector3 vFrom, Vector3 vTo) {
        foreach (iTween oOld in oTarget._aComponents.OfType<iTween>().Where(o => o._bMove == bMove).ToList()) {
            Destroy(oOld);
        }
        iTween oTween = oTarget.AddComponent<iTween>();
        oTween._oArgs = oArgs;
        oTween._bMove = bMove;
        oTween._vFrom = vFrom;
        oTween._vTo = vTo;
    }

    void Update() {
        _fElapsed += Time.deltaTime;
        float t = Math.Min(1, _fElapsed / _float(_oArgs, "time", 1));
        Vector3 vNow = t >= 1 ? _vTo : new Vector3(_vFrom.x + (_vTo.x - _vFrom.x) * t, _vFrom.y + (_vTo.y - _vFrom.y) * t, _vFrom.z + (_vTo.z - _vFrom.z) * t);
        if (_bMove) {
            transform.localPosition = vNow;
        } else if (_oArgs.ContainsKey("onupdate")) {
            gameObject.SendMessage((string)_oArgs["onupdate"], vNow.x);
        }
        if (t >= 1) {
            Destroy(this);
            if (_oArgs.ContainsKey("oncomplete")) {
                ((GameObject)_oArgs["oncompletetarget"] ?? gameObject).SendMessage((string)_oArgs["oncomplete"]);
            }
        }
    }
}
