/*
 * Checks the MainMenu scene from a fresh install: the first-launch prefs, the full-screen and
 * inline name prompts, the sound toggle and how it persists across scenes, the settings and play
 * buttons, ResetAll, the sound sources and an ad call. Engine.Load reloads a scene while keeping
 * the prefs, so here it stands for the next launch, whereas Fresh starts over.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSetsUpAndAsksForTheName()
    {
        // The first launch writes FirstTime 1, ShowHelp 0 and the default name "Player", and opens
        // the full-screen prompt.
        Fresh("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowHelp"));
        Assert.False(On("Setting"));
        Assert.False(On("loading"));
        Assert.True(On("EnterNameFullScreen"));
        Assert.Equal("Player", PlayerPrefs.GetString("UserName"));
        Assert.True(On("NameField"));
        // An unset GameSounds means sound on.
        Assert.Equal(1, Get<AudioSource>("aListener").volume);
    }

    [Fact]
    public void TheNameIsGreetedAndKeptForTheNextLaunch()
    {
        Fresh("MainMenu");
        Get<Text>("InputTextFullScreen").text = "Ann";
        // The greeting puts two spaces before the name. The name survives a reload, and the
        // prompts stay closed.
        Send("MainMenu", "FullScreenNameController");
        Assert.Equal("Hello  Ann", Get<Text>("HelloNameText").text);
        Assert.False(On("NameField"));
        Assert.False(On("EnterNameFullScreen"));
        Engine.Load("MainMenu");
        Assert.Equal("Hello  Ann", Get<Text>("HelloNameText").text);
        Assert.False(On("NameField"));
        Assert.False(On("EnterNameFullScreen"));
    }

    [Fact]
    public void TheInlineFieldAndCrossWorkAndThePlaceholderCountsAsNoName()
    {
        Fresh("MainMenu");
        // Cross closes the prompt and keeps the default name.
        Send("MainMenu", "Cross");
        Assert.False(On("EnterNameFullScreen"));
        // "Player" is kept: no prompt next time, but the inline field stays.
        Engine.Load("MainMenu");
        Assert.False(On("EnterNameFullScreen"));
        Assert.True(On("NameField"));
        // The inline field saves its name just as the full-screen one does.
        Get<Text>("InputText").text = "Bo";
        Send("MainMenu", "NameController");
        Assert.Equal("Hello  Bo", Get<Text>("HelloNameText").text);
        Assert.Equal("Bo", PlayerPrefs.GetString("UserName"));
    }

    [Fact]
    public void AnEmptyNameIsSavedAndAskedForAgain()
    {
        Fresh("MainMenu");
        // An empty name is stored as is and counts as no name, so the prompt opens again on the
        // next load.
        Get<Text>("InputTextFullScreen").text = "";
        Send("MainMenu", "FullScreenNameController");
        Assert.Equal("", PlayerPrefs.GetString("UserName"));
        Engine.Load("MainMenu");
        Assert.True(On("EnterNameFullScreen"));
    }

    [Fact]
    public void TheSoundSettingMutesAndIsKept()
    {
        Fresh("MainMenu");
        // The GameSounds pref stores 1 when muted and 0 when on, and LevelSelection honors it too.
        Get<Toggle>("soundToggle").isOn = false;
        Send("MainMenu", "SoundToggleClick");
        Assert.Equal(0, Get<AudioSource>("aListener").volume);
        Assert.True(On("SOff"));
        Assert.False(On("SOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameSounds"));
        Engine.Load("MainMenu");
        Assert.False(Get<Toggle>("soundToggle").isOn);
        Assert.Equal(0, Get<AudioSource>("aListener").volume);
        Engine.Load("LevelSelection");
        Assert.Equal(0, Get<AudioSource>("aListener").volume);
        Engine.Load("MainMenu");
        Get<Toggle>("soundToggle").isOn = true;
        Send("MainMenu", "SoundToggleClick");
        Assert.Equal(1, Get<AudioSource>("aListener").volume);
        Assert.True(On("SOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameSounds"));
    }

    [Fact]
    public void TheSettingsPanelOpensAndCloses()
    {
        Fresh("MainMenu");
        Send("MainMenu", "SettingClick");
        Assert.True(On("Setting"));
        Assert.True(Get<SoundController>("GameSounds").ButtonAudioSource.isPlaying);
        Send("MainMenu", "BackClick");
        Assert.False(On("Setting"));
    }

    [Fact]
    public void PlayOpensTheLevelSelection()
    {
        Fresh("MainMenu");
        Send("MainMenu", "SettingClick");
        // Play also closes the settings, shows the loading screen, and the level selection exists
        // one frame later.
        Send("MainMenu", "PlayClick");
        Assert.False(On("Setting"));
        Assert.True(On("loading"));
        Assert.True(Get<SoundController>("GameSounds").ButtonAudioSource.isPlaying);
        Engine.Frame();
        Assert.NotNull(Get<SelectionUI>("LevelSelection"));
    }

    [Fact]
    public void ResetAllRunsTheFirstLaunchAgain()
    {
        Fresh("MainMenu");
        // After ResetAll the next load repeats the first launch, so ShowHelp goes from 5 back to
        // 0.
        PlayerPrefs.SetInt("ShowHelp", 5);
        new GameConstants().ResetAll();
        Engine.Load("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowHelp"));
    }

    [Fact]
    public void SoundSourcesComeFromTheClipsThatAreSet()
    {
        Fresh("MainMenu");
        Send("GameSounds", "ButtonClick");
        Assert.True(Get<SoundController>("GameSounds").ButtonAudioSource.isPlaying);
        // Once a button clip is set, a frame later creates its source. The photo source stays null
        // with no photo clip.
        var sounds = Scenes.Script<SoundController>("Sounds");
        sounds.ButtonAudioClip = new AudioClip();
        Engine.Frame();
        Assert.NotNull(sounds.ButtonAudioSource);
        Assert.Null(sounds.photoAudioSource);
    }

    [Fact]
    public void EachAdMomentReachesTheAdStandIn()
    {
        Fresh("MainMenu");
        Assert.Equal("ad: game paused\n", Log(() => Send("AdInitializer", "ShowGamePausedAdd")));
    }
}
