/*
 * Covers the helper pieces in the GamePlay scene: the help and map controllers with their timed
 * buttons, the help panels and their close buttons, the BlackOut overlay and its timeScale
 * changes, cargo items that return at the boundary, and a wheel that follows its WheelCollider.
 * Each test starts from Level and advances time with Engine.Run or Engine.Frame before it reads
 * state.
 */
using UnityEngine;
using Xunit;
using static Play;

public class HelpAndSceneTests
{
    [Fact]
    public void TheInGameHelpOpensThenHidesItselfAndToggles()
    {
        // Help starts open with only its close button. After 7.1 s it has hidden itself and the
        // help button has come back.
        Level(0);
        var help = Get<GPHelpController>("GPHelpController");
        Assert.True(help.CloseBtn.activeSelf);
        Assert.False(help.HelpBtn.activeSelf);
        Engine.Run(7.1f);
        Assert.False(help.CloseBtn.activeSelf);
        Assert.True(help.HelpBtn.activeSelf);
        Send("GPHelpController", "HelpClick");
        Assert.True(help.isHelpShow);
        // A click while the show animation plays is ignored.
        Send("GPHelpController", "HelpClick");
        Assert.True(help.isHelpShow);
        // Once the animation has had 1.1 s, a click toggles the help off.
        Engine.Run(1.1f);
        Send("GPHelpController", "HelpClick");
        Assert.False(help.isHelpShow);
    }

    [Fact]
    public void TheMapTogglesTheAnimatorAndSwapsTheButtonsLater()
    {
        Level(0);
        var map = Get<GPMapController>("GPMapController");
        // By 0.6 s the map is showing with its button hidden. MapClick flips the animator at once,
        // but the buttons swap about 0.6 s later.
        Engine.Run(0.6f);
        Assert.True(map.animator.GetBool("showMap"));
        Assert.False(map.MapBtn.activeSelf);
        Send("GPMapController", "MapClick");
        Assert.False(map.animator.GetBool("showMap"));
        Assert.False(map.MapBtn.activeSelf);
        Engine.Run(0.6f);
        Assert.True(map.MapBtn.activeSelf);
        Assert.False(map.CloseBtn.activeSelf);
    }

    [Fact]
    public void EachHelpPanelButtonClosesItsOwnPanel()
    {
        Level(0);
        Assert.False(On("RaceHelp"));
        Assert.False(On("AboutDirtHelp"));
        Find("RaceHelp").SetActive(true);
        Find("ExGearBoxHelp").SetActive(true);
        // Each button hides only its own panel, so the other open panel stays visible.
        Send("HelpController", "RaceButton");
        Assert.False(On("RaceHelp"));
        Assert.True(On("ExGearBoxHelp"));
        Send("HelpController", "ExGearBoxButton");
        Assert.False(On("ExGearBoxHelp"));
    }

    [Fact]
    public void TheBlackOutShowsTheObjectiveSlowlyOutsideFreeMode()
    {
        Level(0);
        // ShowO slows time to 0.1 and shows the objective, and HideO restores 1. HideBO and hide
        // each deactivate the overlay.
        Send("BlackOut", "ShowO");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(On("Objective"));
        Send("BlackOut", "HideO");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("Objective"));
        Send("BlackOut", "ShowBOImge");
        Assert.True(On("Image"));
        Send("BlackOut", "HideBO");
        Assert.False(On("BlackOut"));
        Find("BlackOut").SetActive(true);
        Send("BlackOut", "hide");
        Assert.False(On("BlackOut"));
    }

    [Fact]
    public void InFreeModeShowOLeavesTimeAloneAndHideOStillRestoresIt()
    {
        Level(0, free: 1);
        // In free mode ShowO leaves the 0.5 untouched and the objective hidden, while HideO still
        // forces 1.
        Time.timeScale = 0.5f;
        Send("BlackOut", "ShowO");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(On("Objective"));
        Send("BlackOut", "HideO");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ACargoItemGoesBackOnlyAtTheBoundary()
    {
        Level(0);
        var item = Find("Cargo00").transform;
        item.position = new Vector3(5, 0, 5);
        // Terrain leaves the item where it is. Only the Boundry collider sends it back to its
        // initial position with identity rotation.
        Send("Cargo00", "OnTriggerEnter", Get<Collider>("Terrain"));
        Assert.Equal("(5, 0, 5)", item.position.ToString());
        item.rotation = Quaternion.Euler(0, 90, 0);
        Send("Cargo00", "OnTriggerEnter", Get<Collider>("Boundry"));
        Assert.Equal(Get<SellWheatMan>("Cargo00").initialPosition.position, item.position);
        Assert.Equal(Quaternion.identity, item.rotation);
    }

    [Fact]
    public void TheWheelTurnsWithTheColliderAndSitsBelowIt()
    {
        Level(0);
        var wheel = Find("Wheel0").transform;
        var start = wheel.rotation;
        // 60 rpm turns it half a turn in half a second.
        Engine.Run(0.5f);
        Assert.Equal((start * Quaternion.Euler(180, 0, 0)).ToString(), wheel.rotation.ToString());
        // With no compression the wheel sits at -0.3. A compression of 0.1 raises it to -0.2, one
        // for one.
        Assert.Equal("(0, -0.3, 0)", wheel.position.ToString());
        // On the ground the wheel rises with its suspension.
        Find("TyreWheelColliderGameObject0").GetComponent<WheelCollider>().compression = 0.1f;
        Engine.Frame();
        Assert.Equal("(0, -0.2, 0)", wheel.position.ToString());
    }
}
