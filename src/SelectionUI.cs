using System;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public partial class SelectionUI : MonoBehaviour
{
    // UI refernce for levels and stars
    public GameObject[] Levels;
    public GameObject[] LevelStars;

    // loading object for loading view
    public GameObject loading;

    // int holder for level No
    public int LevelNo;

    // reference to lock from
    public int lockFrom;

    // bool to know if selected level data is changed
    public bool isSelectedHoverChange;

    // refernce for sounds controller makes function call on button click to play sound
    public SoundController GameSounds;

    // refernce of game's audio listener to access its properties
    public AudioListener aListener;

    public virtual void Start()
    {
        loading.SetActive(false);

        // getting level no selected and lock till this level
        LevelNo = PlayerPrefs.GetInt("LevelNo");
        // An unset lockFrom reads 0, so only the first level is open.
        lockFrom = PlayerPrefs.GetInt("lockFrom");

        // if sound set on play sound
        if (PlayerPrefs.GetInt("GameSounds") == 0)
            aListener.GetComponent<AudioSource>().volume = 1;
        else
            aListener.GetComponent<AudioSource>().volume = 0;

        //lock levels
        LockedLevels();
    }

//function to block Level options which are not been played yet

    public virtual void LockedLevels()
    {
        // Levels and LevelStars must have equal length. Child 1 of each level is its lock overlay,
        // and levels past lockFrom get it.
        for (var i = 0; i < Levels.Length; i++)
            if (i > lockFrom)
            {
                Levels[i].transform.GetChild(1).gameObject.SetActive(true);
                LevelStars[i].SetActive(false);
            }
            else
            {
                Levels[i].transform.GetChild(1).gameObject.SetActive(false);
                LevelStars[i].SetActive(true);
                StarAssignment(i);
            }
    }

// function call on level click a level discription is visible
    public virtual void LevelBPressed(int LNo)
    {
        // The lock state is read from the overlay's active flag, so LockedLevels must have run
        // first.
        for (var i = 0; i < Levels.Length; i++)
            if (i == LNo)
                if (Levels[i].transform.GetChild(1).gameObject.activeSelf)
                {
                    Debug.Log("Level " + LNo + " Locked ");
                }
                else
                {
                    LevelNo = LNo;
                    // Saved under "LevelNo", which Start reads back as the current selection.
                    PlayerPrefs.SetInt("LevelNo", LevelNo);
                    NextClick();
                    Debug.Log("selectedlevelNo " + LevelNo);
                }
    }

// on click Proceed button to play game
    public virtual void NextClick()
    {
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Application.LoadLevel("GamePlay");
    }

    public virtual void HomeClick()
    {
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Application.LoadLevel("MainMenu");
    }
}
