/// <summary>
/// A button with an on/off state (off shows at alpha 0.5); a click flips it, then calls the listener.
/// </summary>
public class CToggle : CGfxButton {
    private bool _bActive;

    public void changeState(bool bActive) {
        _bActive = bActive;
        _setAlpha(bActive ? 1 : 0.5f);
    }

    protected override void _onClick() {
        changeState(!_bActive);
        base._onClick();
    }
}
