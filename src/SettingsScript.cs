/*
 * Drives the settings panel. On start it reads the stored music and sound values through the scene
 * script and shows a matching button sprite. Each button click flips the stored value and swaps
 * the sprite in the same step. The scene script owns the stored values and this class only reaches
 * them through GetSoundData and SetSoundData; the panel toggle, reset and quit are forwarded as
 * they are.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
    public SceneScript _starget;


    public GameObject SettingsPanel;

    public List<Image> SettingsButtons;
    /// <summary>
    /// Expected order: indexes 0 and 1 for music stored as 1 and 0, then indexes 2 and 3 for sound
    /// stored as 1 and 0.
    /// </summary>
    public List<Sprite> MSButtonSprites;

    /// <summary>
    /// Neither flag is changed here; each is passed as a key, so GetSoundData reads music when
    /// given true and sound when given false.
    /// </summary>
    bool SOUND;
    bool MUSIC = true;

    void Start()
    {
        int getdata = 0;
        _starget = _starget.GetComponent<SceneScript>();

        //---- Set MUSIC settings ---//
        getdata = _starget.GetSoundData(MUSIC);
        // A stored value other than 0 or 1 leaves the sprite as it was set in the editor.
        if (getdata == 1)
        {
            SettingsButtons[0].sprite = MSButtonSprites[0];
        }
        else if (getdata == 0)
        {
            SettingsButtons[0].sprite = MSButtonSprites[1];
        }


        //---- Set SOUND settings ---//
        getdata = _starget.GetSoundData(SOUND);
        if (getdata == 1)
        {
            SettingsButtons[1].sprite = MSButtonSprites[2];
        }
        else if (getdata == 0)
        {
            SettingsButtons[1].sprite = MSButtonSprites[3];
        }
    }

    public void SettingsPanelOff()
    {
        if (SettingsPanel.activeSelf)
        {
            SettingsPanel.SetActive(false);
        }
    }

    public void SettingsButtonClick()
    {
        SettingsPanel.SetActive(!SettingsPanel.activeSelf);
    }

    public void MusicButtonClick()
    {
        int music = _starget.GetSoundData(MUSIC);

        if (music == 1)
        {
            SettingsButtons[0].sprite = MSButtonSprites[1];
            _starget.SetSoundData(MUSIC, 0);
        }
        else if (music == 0)
        {
            SettingsButtons[0].sprite = MSButtonSprites[0];
            _starget.SetSoundData(MUSIC, 1);
        }
        else
        {
            // Any unexpected stored value is handled like 0, so the click turns the setting on.
            SettingsButtons[0].sprite = MSButtonSprites[0];
            _starget.SetSoundData(MUSIC, 1);
        }
    }

    public void SoundButtonClick()
    {
        int sound = _starget.GetSoundData(SOUND);

        if (sound == 1)
        {
            SettingsButtons[1].sprite = MSButtonSprites[3];
            _starget.SetSoundData(SOUND, 0);
        }
        else if (sound == 0)
        {
            SettingsButtons[1].sprite = MSButtonSprites[2];
            _starget.SetSoundData(SOUND, 1);
        }
        else
        {
            SettingsButtons[1].sprite = MSButtonSprites[2];
            _starget.SetSoundData(SOUND, 1);
        }
    }

    public void ResetPlayerDataClick()
    {
        _starget.ResetAllPlayerData();
    }

    public void ExitClick()
    {
        Application.Quit();
    }
}
