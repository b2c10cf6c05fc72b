using UnityEngine;

/// <summary>
/// The layout is drawn for a 12.8 x 19.2 area; the screen shows it grown on its longer side to the screen's
/// aspect, and an anchored element moves by half the growth towards its anchor's sides.
/// </summary>
public class screen_manager {
    private const float LAYOUT_WIDTH = 12.8f;
    private const float LAYOUT_HEIGHT = 19.2f;

    public static void anchorElement(Transform oElement, TextAnchor iAnchor) {
        float fGrowX = Mathf.Max(0, LAYOUT_HEIGHT * Screen.width / Screen.height - LAYOUT_WIDTH);
        float fGrowY = Mathf.Max(0, LAYOUT_WIDTH * Screen.height / Screen.width - LAYOUT_HEIGHT);
        // TextAnchor runs Upper, Middle, Lower rows of Left, Center, Right.
        int iColumn = (int)iAnchor % 3;
        int iRow = (int)iAnchor / 3;
        Vector3 pPos = oElement.localPosition;
        oElement.localPosition = new Vector3(pPos.x + (iColumn - 1) * fGrowX / 2, pPos.y + (1 - iRow) * fGrowY / 2, pPos.z);
    }
}
