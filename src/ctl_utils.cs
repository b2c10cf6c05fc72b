using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text styling and time formatting shared by the panels.
/// </summary>
public class ctl_utils {
    public static void setTextProps(Text oText, string szFontPath, string szColor, string szOutline) {
        oText.font = Resources.Load<Font>(szFontPath);
        oText.color = _hexToColor(szColor);
        oText.GetComponent<Outline>().effectColor = _hexToColor(szOutline);
    }

    // "RRGGBBAA"
    private static Color _hexToColor(string szHex) {
        uint iValue = uint.Parse(szHex, NumberStyles.HexNumber);
        return new Color((iValue >> 24) / 255f, (iValue >> 16 & 0xFF) / 255f, (iValue >> 8 & 0xFF) / 255f, (iValue & 0xFF) / 255f);
    }

    // Milliseconds as mm:ss.
    public static string formatTime(float fMillis) {
        int iSeconds = (int)(fMillis / 1000);
        return (iSeconds / 60).ToString("00") + ":" + (iSeconds % 60).ToString("00");
    }
}
