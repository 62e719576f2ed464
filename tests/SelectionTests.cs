/*
 * Checks the level selection against the lockFrom and StarN prefs: which levels show stars or a
 * lock, and what a level button does. lockFrom names the highest open level, so with 1, level 1 is
 * open and level 2 locked.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SelectionTests
{
    [Fact]
    public void OpenLevelsShowTheirStarsAndLockedOnesTheirLock()
    {
        Fresh("MainMenu");
        // Star counts light that many icons. Level 1 with 1 star lights only its first, level 0
        // with 3 lights its third, and a locked level hides its star group.
        PlayerPrefs.SetInt("lockFrom", 1);
        PlayerPrefs.SetInt("Star0", 3);
        PlayerPrefs.SetInt("Star1", 1);
        Engine.Load("LevelSelection");
        Assert.False(On("Levels1Lock"));
        Assert.True(On("LevelStars1Star0"));
        Assert.False(On("LevelStars1Star1"));
        Assert.True(On("LevelStars0Star2"));
        Assert.True(On("Levels2Lock"));
        Assert.False(On("LevelStars2"));
    }

    [Fact]
    public void AnOpenLevelIsSavedAndPlayed()
    {
        Fresh("MainMenu");
        PlayerPrefs.SetInt("lockFrom", 2);
        Engine.Load("LevelSelection");
        // An open level saves LevelNo, shows the loading screen, and GamePlay loads on the next
        // frame.
        Send("LevelSelection", "LevelBPressed", 2);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(On("loading"));
        Assert.True(Get<SoundController>("GameSounds").ButtonAudioSource.isPlaying);
        Engine.Frame();
        Assert.Equal(2, Get<TruckGamePlay>("GamePlay").LevelNo);
    }

    [Fact]
    public void ALockedLevelIsOnlyLogged()
    {
        Fresh("LevelSelection");
        // On a fresh install level 3 is locked: it only logs and changes no pref.
        Assert.Equal("Level 3 Locked \n", Log(() => Send("LevelSelection", "LevelBPressed", 3)));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
        Assert.False(On("loading"));
    }

    [Fact]
    public void HomeGoesBackToTheMainMenu()
    {
        Fresh("LevelSelection");
        Send("LevelSelection", "HomeClick");
        Engine.Frame();
        Assert.NotNull(Get<MainMenuUI>("MainMenu"));
    }
}
