/*
 * Checks that booting shows the main menu with its play and settings buttons, and no settings
 * panel open.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
    [Fact]
    public void BootShowsTheMainMenu() {
        _oEngine.Show();
        Assert.Contains("Menu\n  but_play", _oOut.ToString());
        Assert.NotNull(GameObject.Find("Menu/but_settings"));
        Assert.Null(GameObject.Find("Menu/MenuConfigPanel"));
    }
}
