/*
 * Runs the main menu. Start hides the loading and settings panels, marks first launch in
 * PlayerPrefs, applies the saved sound setting and sets up the player-name prompt. Sound state
 * lives in the GameSounds pref, where 0 means on and 1 means off. It is applied by setting the
 * listener's AudioSource volume to 1 or 0 and swapping the on and off icons. The name is stored
 * under UserName; while it equals the placeholder Player, the inline name field stays visible.
 * PlayClick loads the LevelSelection scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MainMenuUI : MonoBehaviour
{
    // reference for sounds controller makes function call on button click to play sound
    public SoundController GameSounds;

    // to on off the setting canvas
    public GameObject Setting;

    public Toggle soundToggle;

    public AudioListener aListener;
    public GameObject SOn;
    public GameObject SOff;

    public Text InputText;

    public Text HelloNameText;

    public GameObject NameField;

    public GameObject EnterNameFullScreen;

    public Text InputTextFullScreen;

    public GameObject loading;

    public virtual void Start()
    {
        loading.SetActive(false);
        Setting.SetActive(false);
        // GetInt returns 0 for a missing key, so this branch runs on the first launch, and again
        // after GameConstants.ResetAll writes 0.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("ShowHelp", 0);
        }

        InitSounds();
        InitNameController();
    }

    // call function to assign the sound on off
    public virtual void InitSounds()
    {
        // A missing GameSounds key reads as 0, so sound starts on by default.
        if (PlayerPrefs.GetInt("GameSounds") == 0)
        {
            aListener.GetComponent<AudioSource>().volume = 1;
            SOn.SetActive(true);
            SOff.SetActive(false);
            soundToggle.isOn = true;
        }
        else
        {
            aListener.GetComponent<AudioSource>().volume = 0;
            SOn.SetActive(false);
            SOff.SetActive(true);
            soundToggle.isOn = false;
        }
    }

    public virtual void InitNameController()
    {
        EnterNameFullScreen.SetActive(false);
        Debug.Log("user name " + PlayerPrefs.GetString("UserName"));
        // An empty stored name seeds the placeholder and opens the full-screen prompt. The check
        // below then also shows NameField, because the stored name is now Player.
        if (PlayerPrefs.GetString("UserName") == string.Empty)
        {
            PlayerPrefs.SetString("UserName", "Player");
            EnterNameFullScreen.SetActive(true);
        }

        if (PlayerPrefs.GetString("UserName") == "Player")
        {
            NameField.SetActive(true);
        }
        else
        {
            HelloNameText.text = "Hello  " + PlayerPrefs.GetString("UserName");
            NameField.SetActive(false);
        }
    }

    public virtual void Cross()
    {
        EnterNameFullScreen.SetActive(false);
    }

    public virtual void FullScreenNameController()
    {
        if (EnterNameFullScreen.gameObject.activeSelf)
            EnterNameFullScreen.SetActive(false);

        HelloNameText.text = "Hello  " + InputTextFullScreen.text;
        NameField.SetActive(false);
        // The typed text is saved as it is. For example, an empty entry stores an empty name, so
        // the next InitNameController opens the full-screen prompt again.
        PlayerPrefs.SetString("UserName", InputTextFullScreen.text);
    }

    public virtual void NameController()
    {
        HelloNameText.text = "Hello  " + InputText.text;
        NameField.SetActive(false);
        PlayerPrefs.SetString("UserName", InputText.text);
    }

    public virtual void PlayClick()
    {
        if (Setting.activeSelf)
            Setting.SetActive(false);

        loading.SetActive(true);
        // Needs SoundController's Start to have created ButtonAudioSource first.
        GameSounds.ButtonAudioSource.Play();
        Application.LoadLevel("LevelSelection");
    }

    // on click setting button to show setting
    public virtual void SettingClick()
    {
        GameSounds.ButtonAudioSource.Play();
        if (!Setting.activeSelf)
            Setting.SetActive(true);
    }

    // on back click on setting panel to hide  setting
    public virtual void BackClick()
    {
        GameSounds.ButtonAudioSource.Play();
        Setting.SetActive(false);
    }

    // on sound on off switch button change icon and assing sound to on off
    public virtual void SoundToggleClick()
    {
        Debug.Log("value " + soundToggle.isOn);
        if (soundToggle.isOn)
        {
            aListener.GetComponent<AudioSource>().volume = 1;
            SOn.SetActive(true);
            SOff.SetActive(false);
            // Stores the inverse of the toggle, so 0 means sound on, matching InitSounds.
            PlayerPrefs.SetInt("GameSounds", 0);
        }
        else
        {
            aListener.GetComponent<AudioSource>().volume = 0;
            SOn.SetActive(false);
            SOff.SetActive(true);
            PlayerPrefs.SetInt("GameSounds", 1);
        }
    }
}
