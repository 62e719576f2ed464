/*
 * Drives the GamePlay scene through Play's helpers. Each test uses Level to start from a fresh
 * install with a chosen level, cargo, city and free-mode setting, sends Unity messages to objects
 * by name, and moves the clock with Engine.Run or Engine.Frame before it checks active objects,
 * texts, prefs and Time.timeScale. Level wipes PlayerPrefs and reloads the scenes, so a test can
 * call it more than once to compare settings, provided it sets any extra prefs after the call. Log
 * captures console output during one action, which is how ad requests are counted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GamePlayTests
{
    [Fact]
    public void ALevelStartsWithItsObjectsOnly()
    {
        // Level index 4 shows as "Level 5", because the texts count from one.
        Level(4);
        Assert.True(On("OffroadLevels4"));
        // Another level's group is absent altogether, while the same level's city group exists but
        // stays inactive.
        Assert.Null(Find("OffroadLevels0"));
        Assert.False(On("CityLevels4"));
        Assert.Null(Find("RickShaws1"));
        Assert.Equal("(40, 0, 10)", Find("RickShaws0").transform.position.ToString());
        Assert.Equal("Level 5", Get<Text>("MainObjectiveText").text);
        Assert.StartsWith("Level 5:", Get<Text>("ObjectiveText").text);
        Assert.True(On("ObjectTarget"));
        Assert.False(On("PhotoTarget"));
        Assert.False(On("CheckPointTarget"));
        Assert.False(On("fLevelTCollider"));
        Assert.False(On("GameCompleteController"));
        Assert.False(On("TimesUpController"));
        Assert.Equal(Find("RickShaws0").transform, Get<CameraSelection>("cameraSelection").target);
        // Help is expected to appear between the two-second check (off) and the ten-second check
        // (on).
        Engine.Run(2);
        Assert.True(Get<LevelTimer>("ObjectTargetTimer").timeLeft > 99.9f);
        Assert.False(On("help"));
        Engine.Run(8);
        Assert.True(On("help"));
    }

    [Fact]
    public void TheCityLevelsAndPositionsComeWithCityEnvTwo()
    {
        // A city value of 2 selects the city group, another start position and the photo and
        // checkpoint targets, while a value of 1 gives the offroad group again, so only 2 counts
        // as city here.
        Level(2, city: 2);
        Assert.True(On("CityLevels2"));
        Assert.False(On("OffroadLevels2"));
        Assert.Equal("(20, 0, 110)", Find("RickShaws0").transform.position.ToString());
        Assert.True(On("PhotoTarget"));
        Assert.True(On("CheckPointTarget"));
        Level(2, city: 1);
        Assert.True(On("OffroadLevels2"));
    }

    [Fact]
    public void FreeModeStandsAtAFreePosition()
    {
        // Free mode puts the rickshaw at z 0 offroad and at z 100 with city 2.
        Level(0, free: 1);
        Assert.Equal(0, Find("RickShaws0").transform.position.z);
        Level(0, free: 1, city: 2);
        Assert.Equal(100, Find("RickShaws0").transform.position.z);
    }

    [Fact]
    public void TheTimerEndsTheLevelOnce()
    {
        Level(1);
        Engine.Run(2);
        // Only the second stretch, from 2 to 7.1 seconds, is logged. A single fail-screen line
        // there shows that the timeout requests its ad exactly once.
        var log = Log(() => Engine.Run(5.1f));
        Assert.True(On("TimesUpController"));
        Assert.Equal("0", Get<Text>("ObjectTargetTimer").text);
        Assert.Single(log.Split('\n'), l => l == "ad: game fail screen");
        Assert.True(Time.timeScale < 0.001f);
    }

    [Fact]
    public void TheDriveControlsSwapAndReachTheRickshaw()
    {
        Level(0);
        // The first switch shows the steering wheel and the second brings the arrows back. The
        // visible icon always names the other mode.
        Send("GamePlay", "ControllSwitch");
        Assert.True(On("Steering"));
        Assert.False(On("Arrow"));
        Assert.True(On("ArrowIcon"));
        Send("GamePlay", "ControllSwitch");
        Assert.True(On("Arrow"));
        Assert.False(On("Steering"));
        Assert.True(On("SteeringIcon"));
        var vehicle = Get<VehicleController>("RickShaws0");
        // Gear and throttle messages reach the rickshaw's VehicleController, and the test reads
        // its flags back directly.
        Send("GamePlay", "TgleGear");
        Send("GamePlay", "RacePressed");
        Assert.True(vehicle.isReverse);
        Assert.True(vehicle.isRacePressed);
        Send("GamePlay", "RaceUnPressed");
        Assert.False(vehicle.isRacePressed);
        // By ten seconds the help is showing. CameraSwitch hides it and leaves firsttimeHelp at
        // 11, and after a reload the help stays hidden past ten seconds.
        Engine.Run(10);
        Send("GamePlay", "CameraSwitch");
        Assert.False(On("help"));
        Assert.Equal(11, PlayerPrefs.GetInt("firsttimeHelp"));
        Engine.Load("GamePlay");
        Engine.Run(10);
        Assert.False(On("help"));
    }

    [Fact]
    public void TheArrowsRampAndEaseTheSteering()
    {
        Level(0);
        // Two switches leave the arrow mode active, which is the mode this test drives.
        Send("GamePlay", "ControllSwitch");
        Send("GamePlay", "ControllSwitch");
        var vehicle = Get<VehicleController>("RickShaws0");
        var left = Get<ArrowControl>("LeftArrow");
        // Holding left ramps the input at one unit per second: -0.5 after 0.5 s, then clamped at
        // -1 after another second.
        Send("LeftArrow", "ButtonPressed");
        Engine.Run(0.5f);
        Assert.Equal(-0.5f, vehicle.horizontalInput, 2);
        Engine.Run(1);
        Assert.Equal(-1, vehicle.horizontalInput);
        // Releasing the arrow eases the input back at the same rate, to -0.5 after 0.5 s and to 0
        // after 1 s. At the halfway point both arrows report the same value.
        Send("LeftArrow", "ButtonReleased");
        Engine.Run(0.5f);
        Assert.Equal(-0.5f, vehicle.horizontalInput, 2);
        Assert.Equal(left.value, Get<ArrowControl>("RightArrow").value);
        Engine.Run(0.5f);
        Assert.Equal(0, vehicle.horizontalInput);
        // RecentReleased clears once the input is back at zero.
        Assert.False(left.RecentReleased);
        // Pressing right while left is held clears left's Pressed flag.
        Send("LeftArrow", "ButtonPressed");
        Send("RightArrow", "ButtonPressed");
        Assert.False(left.Pressed);
    }

    [Fact]
    public void APassengerIsPickedUpAndDriven()
    {
        // Pickup timeline: 4.1 s after entering the stop, the pick camera replaces the main one,
        // the drive controls hide, and the rickshaw snaps to (50, 0, 50) as kinematic. Two seconds
        // later the passenger sits and the markers change. Three more seconds bring the
        // destination. Two more restore the camera, the controls and the physics.
        Level(0);
        var rickshaw = Find("RickShaws0");
        Send("PassengerStop", "OnTriggerEnter", rickshaw.GetComponent<Collider>());
        Engine.Run(4.1f);
        Assert.True(On("PickCamera"));
        Assert.False(On("MainCamera"));
        Assert.False(On("GameDriveControlls"));
        Assert.True(On("BlackOut"));
        Assert.Equal("(50, 0, 50)", rickshaw.transform.position.ToString());
        Assert.True(rickshaw.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("Drop to the Destination ", Get<Text>("ObjectiveText").text);
        Assert.True(Get<Animation>("HelpMenu").isPlaying);
        Engine.Run(2);
        Assert.True(Get<Animator>("Passenger").GetBool("isPassengerSit"));
        Assert.Null(Find("MarkerArr0"));
        Assert.NotNull(Find("MarkerArr2"));
        Assert.False(On("Destination"));
        Engine.Run(3);
        Assert.True(On("Destination"));
        Assert.False(On("AutoPassenger"));
        Engine.Run(2);
        Assert.True(On("MainCamera"));
        Assert.False(On("PickCamera"));
        Assert.True(On("GameDriveControlls"));
        Assert.True(On("AutoPassenger"));
        Assert.False(rickshaw.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void LeavingTheStopEarlyClearsTheBar()
    {
        // Leaving the stop hides the parking bar. After re-entry, 3 s is not enough for the pick
        // camera, which appeared at 4.1 s on an uninterrupted stop, so the wait starts over.
        Level(0);
        var rickshaw = Find("RickShaws0").GetComponent<Collider>();
        Send("PassengerStop", "OnTriggerEnter", rickshaw);
        Engine.Run(2);
        Assert.True(On("parkingStop"));
        Send("PassengerStop", "OnTriggerExit", rickshaw);
        Assert.False(On("parkingStop"));
        Send("PassengerStop", "OnTriggerEnter", rickshaw);
        Engine.Run(3);
        Assert.False(On("PickCamera"));
    }

    [Fact]
    public void EachLostCargoItemCountsDownAndTheLastEndsTheGame()
    {
        // A bus value of 1 selects cargo mode with four items. Each ResetTarget takes one away,
        // and losing the fourth ends the game.
        Level(0, bus: 1);
        Assert.True(On("AssetSet1"));
        Assert.True(On("assetsIcon0"));
        Assert.Equal("4 / 4", Get<Text>("TargetText").text);
        Send("GamePlay", "ResetTarget");
        Send("GamePlay", "ResetTarget");
        Assert.Equal("2 / 4", Get<Text>("TargetText").text);
        Assert.False(On("GameOverController"));
        Send("GamePlay", "ResetTarget");
        Send("GamePlay", "ResetTarget");
        Assert.True(On("GameOverController"));
    }

    [Fact]
    public void ACompletedLevelGivesStarsCoinsAndTheNextLevel()
    {
        // A finish without cargo gives three stars, where gameCompleteStars2 is the third icon,
        // and adds 300 coins to BusTotalCoins. It also unlocks level 1 and leaves timeScale at
        // 0.01 rather than 0.
        Level(0);
        Send("GamePlay", "JeepGameCompleted");
        var log = Log(() => Engine.Run(1));
        Assert.Contains("ad: game complete screen", log);
        Assert.True(On("GameCompleteController"));
        Assert.True(On("gameCompleteStars2"));
        Assert.Equal("300", Get<Text>("EarnedCoinText").text);
        Assert.Equal(300, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("Star0"));
        Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));
        Assert.Equal(0.01f, Time.timeScale);
    }

    /// <summary>
    /// Cargo runs pay less than the 300 of a plain finish: 200 with nothing lost, 150 after losing
    /// two, 100 after losing three. The number of lit star icons matches the saved stars.
    /// </summary>
    [Theory]
    [InlineData(0, 3, "200")]
    [InlineData(2, 2, "150")]
    [InlineData(3, 1, "100")]
    public void CargoStarsAndCoinsFollowWhatIsLeft(int lost, int stars, string coins)
    {
        Level(0, bus: 1);
        for (var i = 0; i < lost; i++)
            Send("GamePlay", "ResetTarget");
        Send("GamePlay", "JeepGameCompleted");
        Engine.Run(1);
        Assert.Equal(stars, PlayerPrefs.GetInt("Star0"));
        Assert.Equal(coins, Get<Text>("EarnedCoinText").text);
        Assert.Equal(stars, Enumerable.Range(0, 3).Count(i => On("gameCompleteStars" + i)));
    }

    [Fact]
    public void TheBestStarsAreKeptAndLevelsUnlockOnceUpToNine()
    {
        // Losing three items earns one star, which does not overwrite the saved 2. A lockFrom of 3
        // is not lowered to 2, and level 9 does not push lockFrom past 9.
        Level(1, bus: 1);
        PlayerPrefs.SetInt("Star1", 2);
        PlayerPrefs.SetInt("lockFrom", 3);
        Send("GamePlay", "ResetTarget");
        Send("GamePlay", "ResetTarget");
        Send("GamePlay", "ResetTarget");
        Send("GamePlay", "JeepGameCompleted");
        Engine.Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Star1"));
        Assert.Equal(3, PlayerPrefs.GetInt("lockFrom"));
        Level(9);
        PlayerPrefs.SetInt("lockFrom", 9);
        Send("GamePlay", "JeepGameCompleted");
        Engine.Run(1);
        Assert.Equal(9, PlayerPrefs.GetInt("lockFrom"));
    }

    [Theory]
    [InlineData("GameOver", "GameOverController")]
    [InlineData("OutOfFuel", "OutOfFuelController")]
    [InlineData("TimesUp", "TimesUpController")]
    public void FailingShowsItsScreenAndStopsTime(string failure, string screen)
    {
        Level(0);
        // Every failure message logs exactly one fail-screen ad line, shows its own controller and
        // freezes time.
        Assert.Equal("ad: game fail screen\n", Log(() => Send("GamePlay", failure)));
        Assert.True(On(screen));
        Assert.True(Time.timeScale < 0.001f);
    }

    [Fact]
    public void TheFirstLevelColliderEndsTheGameOnTerrainOrWaterOnce()
    {
        Level(0);
        // The rickshaw's own collider is ignored and water ends the game. One frame later the
        // collider object no longer exists.
        Send("fLevelTCollider", "OnTriggerEnter", Get<Collider>("RickShaws0"));
        Assert.False(On("GameOverController"));
        Send("fLevelTCollider", "OnTriggerEnter", Get<Collider>("Water"));
        Assert.True(On("GameOverController"));
        Engine.Frame();
        Assert.Null(Find("fLevelTCollider"));
    }

    [Fact]
    public void ThePauseMenuPausesResumesAndLeaves()
    {
        Level(0);
        // Pausing logs nothing, plays the button sound and freezes time, and resuming restores a
        // timeScale of 1. Home logs its ad, and the main menu exists one frame later.
        Assert.Equal("", Log(() => Send("GamePlay", "PausedClick")));
        Assert.True(On("PausedController"));
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(Get<SoundController>("GameSounds").ButtonAudioSource.isPlaying);
        Send("GamePlay", "ResumedClick");
        Assert.False(On("PausedController"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ad: back to main menu", Log(() => Send("GamePlay", "HomeClick")));
        Engine.Frame();
        Assert.NotNull(Get<MainMenuUI>("MainMenu"));
        Level(0, free: 1);
        // In free mode, pausing requests the game-complete ad instead.
        Assert.Equal("ad: game complete screen\n", Log(() => Send("GamePlay", "PausedClick")));
    }

    [Fact]
    public void RestartAndNextReloadTheGamePlay()
    {
        // Restart loads a new TruckGamePlay at the same level, and Next loads the following one.
        var game = Level(3);
        Send("GamePlay", "RestartClick");
        Engine.Frame();
        Assert.NotSame(game, Get<TruckGamePlay>("GamePlay"));
        Assert.Equal(3, Get<TruckGamePlay>("GamePlay").LevelNo);
        Send("GamePlay", "NextClick");
        Engine.Frame();
        Assert.Equal(4, Get<TruckGamePlay>("GamePlay").LevelNo);
        // Next from level 9 leaves the saved level within 0 to 8 instead of 10.
        Level(9);
        Send("GamePlay", "NextClick");
        Assert.InRange(PlayerPrefs.GetInt("LevelNo"), 0, 8);
    }

    [Fact]
    public void APhotoPlaysTheCameraSound()
    {
        Level(0);
        // The photo message is expected to start the photo sound source.
        Send("GamePlay", "TuKhichMeriPhoto");
        Assert.True(Get<SoundController>("GameSounds").photoAudioSource.isPlaying);
    }
}
