/*
 * Central sound player that other scripts find by the object name GameControlSounds. Each public
 * method plays one clip from audioClips by a fixed index, through this object's own AudioSource
 * with PlayOneShot and at its own volume. audioClips must hold at least 17 clips, indices 0 to 16.
 * Music goes through the separate audioSourceMusic.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameControlSoundsScript : MonoBehaviour
{
    public List<AudioClip> audioClips;
    public AudioSource audioSourceMusic;
    private AudioSource audioSourceSound;
    /// <summary>
    /// Time of the last crash sound, read only by CrashObject's throttle.
    /// </summary>
    private float GetCrashObjectTime;
    void Start()
    {
        try
        {
            audioSourceSound = GetComponent<AudioSource>();
        }
        catch (System.Exception)
        {
            throw;
        }
    }
    void _play(AudioClip _clip, float _volume)
    {
        audioSourceSound.PlayOneShot(_clip, _volume);
    }
    /// <summary>
    /// When _select is true the music source is affected, and when false the sound-effect source. A
    /// _set of 1 unmutes the source and any other value mutes it.
    /// </summary>
    public void SetVolume(bool _select, int _set)
    {
        if (_select)
        {
            if (_set == 1)
                audioSourceMusic.mute = false;
            else
                audioSourceMusic.mute = true;
        }
        else
        {
            if (_set == 1)
                audioSourceSound.mute = false;
            else
                audioSourceSound.mute = true;
        }
    }
    public void _stopNow()
    {
        audioSourceSound.Stop();
    }
    public void PlayClick()
    {
        _play(audioClips[0], 1f);
    }
    public void Slide()
    {
        _play(audioClips[1], 1f);
    }
    public void Shoot()
    {
        _play(audioClips[2], 1f);
    }
    public void IncreaseScore()
    {
        _play(audioClips[3], 0.8f);
    }
    public void DecreaseScore()
    {
        _play(audioClips[4], 1f);
    }
    public void CrashObject(float _volume)
    {
        // Crash sounds are limited to one per 0.1 s. Calls inside that window are dropped, not
        // queued, so their volume is never used.
        if (Time.time - GetCrashObjectTime > 0.1f)
        {
            GetCrashObjectTime = Time.time;
            _play(audioClips[5], _volume);
        }
    }
    public void TimeCounter()
    {
        _play(audioClips[6], 0.25f);
    }
    public void HeartOfBall()
    {
        _play(audioClips[7], 1f);
    }
    public void ActiveVortex()
    {
        _play(audioClips[8], 1f);
    }
    public void ExplosionVortex()
    {
        _play(audioClips[9], 1f);
    }
    public void ExplosionBomb()
    {
        _play(audioClips[10], 0.8f);
    }
    public void Freeze()
    {
        _play(audioClips[11], 1f);
    }
    public void ExterminatorDestroy()
    {
        _play(audioClips[12], 0.1f);
    }
    public void ExterminationExplosion()
    {
        _play(audioClips[13], 0.75f);
    }
    public void SkillShoot()
    {
        _play(audioClips[14], 0.5f);
    }
    public void GetStar()
    {
        _play(audioClips[15], 0.25f);
    }
    public void LoadScene()
    {
        _play(audioClips[16], 1f);
    }

}
