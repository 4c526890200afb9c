/*
 * Owns a fixed set of Unity AudioSource channels and plays inspector-assigned clips on them by
 * hard-coded array index: background music, pause music, two UI effect channels, two looping
 * level-effect channels, a trigger channel, a voice-over channel and two fireworks channels. Other
 * code reaches it through the static Instance set in Awake. Every play method goes through
 * PlaySound or PlaySoundDelay, which overwrite volume, loop and clip before starting, so a new
 * request on a channel replaces whatever that channel held. Pause/resume and Wi-Fi drop/reconnect
 * share the IsVoiceOverPlaying flag to remember an interrupted voice-over, so the pausing call
 * must come before the matching resume.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and read through Instance; stays null until some AudioManager has
    /// awakened.
    /// </summary>
    private static AudioManager _Instance;


    [SerializeField] private AudioSource audioSource_BackgroundMusic;

    [SerializeField] private AudioSource audioSource_BackgroundMusic_Pause;
    [SerializeField] private AudioSource audioSource_UIEffect1;
    /// <summary>
    /// The win, wrong, reset and pick-up sounds all share this channel, so each one cuts off the
    /// one before it.
    /// </summary>
    [SerializeField] private AudioSource audioSource_UIEffect2;//禁止滑动音效
    [SerializeField] private AudioSource audioSource_LevelEffect1;
    [SerializeField] private AudioSource audioSource_LevelEffect2;
    [SerializeField] private AudioSource audioSource_LevelTrigger;
    /// <summary>
    /// Shared by village-fix and teaching clips; the pause, Wi-Fi and mute logic all act on this
    /// one source.
    /// </summary>
    [SerializeField] private AudioSource audioSource_VoiceOver;
    [SerializeField] private AudioSource audioSource_WinFireFlower1;

    [SerializeField] private AudioSource audioSource_WinFireFlower2;

    /// <summary>
    /// These arrays are read at fixed positions (backgroudMusics 0–3, uiEffectsSounds 0–6,
    /// levelEffectsSounds 0–1 plus trigger indexes), so their inspector order must match the
    /// methods below, and a shorter array throws IndexOutOfRangeException on the first call.
    /// </summary>
    [SerializeField] private AudioClip[] backgroudMusics;
    [SerializeField] private AudioClip[] uiEffectsSounds;
    [SerializeField] private AudioClip[] levelEffectsSounds;
    [SerializeField] private AudioClip[] VoiceOverSounds;
    [SerializeField] private AudioClip[] VillageFixSounds;
    [SerializeField] private AudioClip[] gameStorySounds;

    /// <summary>
    /// True only while a voice-over is held paused by GamePauseSound or WifiDisconnected; cleared
    /// when playback is restarted.
    /// </summary>
    private bool IsVoiceOverPlaying;
    #region 单例
    public static AudioManager Instance
    {
        get
        {
            return _Instance;
        }
    }
    private void Awake()
    {
        // Only the first instance registers; a later one still runs, but Instance keeps pointing
        // to the first.
        if (_Instance == null)
        {
            _Instance = this;
        }
    }
    #endregion

    /// <summary>
    /// Length in seconds of the clip PlayVillageFixSound plays for the same index, so a caller can
    /// wait for it to end.
    /// </summary>
    public float GetSoundTime(int i)
    {
        return VillageFixSounds[i].length;

    }

    public float GetVoiceSoundTime(int i)
    {
        return VoiceOverSounds[i].length;
    }

    public void PlayVillageFixSound(int i)
    {
        // Uses the voice-over channel, so it replaces any teaching clip in progress.
        PlaySound(audioSource_VoiceOver, VillageFixSounds[i], 1, false);
    }

    public void StopVillageFixSound()
    {
        audioSource_VoiceOver.Stop();
    }

    public void PlayTeachingSound(int i)
    {
        audioSource_VoiceOver.Stop();
        PlaySound(audioSource_VoiceOver, VoiceOverSounds[i], 1, false);
    }

    public void StopTeachingSound()
    {
        if (audioSource_VoiceOver.isPlaying)
            audioSource_VoiceOver.Stop();
    }

    public bool IsVoiceSoundIsPlaying()
    {
        // The null check lets callers poll this before the source is assigned without throwing.
        if (audioSource_VoiceOver != null && audioSource_VoiceOver.isPlaying == true)
            return true;
        else
            return false;
    }


    public void PlayWinFireFlower1Sound(float  delay = 0)
    {
        // Both fireworks methods use clip uiEffectsSounds[5] on separate sources, so two bursts
        // can overlap; delay is in seconds, and 0 starts at once.
        PlaySoundDelay(audioSource_WinFireFlower1, uiEffectsSounds[5], delay, 1, false);
    }
    
    public void PlayWinFireFlower2Sound(float delay = 0)
    {
        PlaySoundDelay(audioSource_WinFireFlower2, uiEffectsSounds[5], delay, 1, false);
    }


    public void PlayUILevelSelectMusic()
    {
        // Level-select, game and main-menu music all loop on the same source, so starting one
        // replaces another.
        PlaySound(audioSource_BackgroundMusic, backgroudMusics[0],1, true);
    }

    public void PlayGameBackgroundMusic()
    {
        PlaySound(audioSource_BackgroundMusic, backgroudMusics[1], 1, true);
    }

    public void PlayEndStorySound()
    {
        // Plays once on the background-music source; IsPlayingEndStorySound checks that source, so
        // it also returns true while looping menu or game music is playing.
        PlaySound(audioSource_BackgroundMusic,gameStorySounds[0], 1, false);
    }

    public bool IsPlayingEndStorySound()
    {
        return audioSource_BackgroundMusic.isPlaying;
    }
    
    public void PauseEndStorySound()
    {
        audioSource_BackgroundMusic.Pause();
    }

    public void StopGameBackgroundMusic()
    {
        audioSource_BackgroundMusic.Stop();
    }

    public void PlayGamePauseBackGroundMusic()
    {
        // Non-looping, on its own source, so it can be stopped without touching the
        // background-music source.
        PlaySound(audioSource_BackgroundMusic_Pause, backgroudMusics[3], 1, false);
    }

    public void StopGamePauseBackgroundMusic()
    {
        audioSource_BackgroundMusic_Pause.Stop();
    }


    public void PlayUIMainMusic()
    {
        PlaySound(audioSource_BackgroundMusic, backgroudMusics[2], 1, true);
    }

    public void PlayButtonClickSound()
    {
        PlaySound(audioSource_UIEffect1, uiEffectsSounds[0], 1, false);
    }

    public void PlayWIFIConnectSuccessSound()
    {
        PlaySound(audioSource_UIEffect1, uiEffectsSounds[6],1, false);
    }

    public void PlayGameWinSound()
    {
        PlaySound(audioSource_UIEffect2, uiEffectsSounds[1], 1, false);
    }

    public void PlayGameWrongSound()
    {
        PlaySound(audioSource_UIEffect2, uiEffectsSounds[2], 1, false);
    }

    public void PlayGameResetSound()
    {
        PlaySound(audioSource_UIEffect2, uiEffectsSounds[3], 1, false);
    }

    public void PlayGamePickUpSound()
    {
        PlaySound(audioSource_UIEffect2, uiEffectsSounds[4], 1, false);
    }

    public void PlayWaterSound(float volume)
    {
        // Loops until StopWaterSound, GamePauseSound or Mute stops this source.
        PlaySound(audioSource_LevelEffect1, levelEffectsSounds[0], volume, true);
    }

    public void StopWaterSound()
    {
        audioSource_LevelEffect1.Stop();
    }

    public void PlayAnimalSound(float volume)
    {
        PlaySound(audioSource_LevelEffect2, levelEffectsSounds[1], volume, true);
    }

    public void StopAnimalSound()
    {
        audioSource_LevelEffect2.Stop();
    }


    public void PlayTriggerSound(int index)
    {
        // Any index into levelEffectsSounds works, including 0 and 1, the water and animal clips;
        // it plays once on the trigger channel.
        PlaySound(audioSource_LevelTrigger, levelEffectsSounds[index], 1, false);
    }



    private void PlaySound(AudioSource audioSouce, AudioClip audioClip, float volume = 1.0f, bool isLoop = false)
    {
        // Volume, loop and clip are all set before Play, so earlier settings on the shared source
        // never carry over.
        audioSouce.volume = volume;
        audioSouce.loop = isLoop;
        audioSouce.clip = audioClip;
        audioSouce.Play();
    }

    private void PlaySoundDelay(AudioSource audioSouce, AudioClip audioClip,float delay, float volume = 1.0f, bool isLoop = false)
    {
        audioSouce.volume = volume;
        audioSouce.loop = isLoop;
        audioSouce.clip = audioClip;
        // Same setup as PlaySound, but starts after delay seconds instead of at once.
        audioSouce.PlayDelayed(delay);
    }

    //暂停的时候
    public void GamePauseSound()
    {
        // Starts the pause music, then stops game music and both level loops; voice-over is paused
        // rather than stopped, and the flag records that it was interrupted.
        PlayGamePauseBackGroundMusic();
        StopGameBackgroundMusic();
        StopWaterSound();
        StopAnimalSound();

        if (audioSource_VoiceOver.isPlaying)
        {
            IsVoiceOverPlaying = true;
            audioSource_VoiceOver.Pause();
        }
    }

    public void CancelPauseSound()
    {
        StopGamePauseBackgroundMusic();
        // Always restarts the game background clip (backgroudMusics[1]), whatever background clip
        // was playing before the pause.
        PlayGameBackgroundMusic();

        if (IsVoiceOverPlaying)
        {
            // Only restarts voice-over if GamePauseSound or WifiDisconnected paused it.
            audioSource_VoiceOver.Play();
            IsVoiceOverPlaying = false;
        }
    }

    //这个是暂停的时候UIGame使用的
    public void VoiceOverToNull()
    {
        // Clearing the clip leaves a later resume through CancelPauseSound or WifiReConnected with
        // no clip to play.
        if (audioSource_VoiceOver.clip != null)
        {
            audioSource_VoiceOver.clip = null;
        }
    }

    public void WifiDisconnected()
    {
        // Sets the same flag as GamePauseSound, so either resume path will restart the voice-over.
        if (audioSource_VoiceOver != null && audioSource_VoiceOver.isPlaying)
        {
            IsVoiceOverPlaying = true;
            audioSource_VoiceOver.Pause();
        }
    }

    public void WifiReConnected()
    {
        // Restarts the voice-over and clears the flag even if nothing was paused.
        audioSource_VoiceOver.Play();
        IsVoiceOverPlaying = false;
    }

    public bool IsCunZhangSpeaking()
    {
        // Reports the interrupted-voice-over flag, not whether the source is audible right now.
        if (IsVoiceOverPlaying && audioSource_VoiceOver != null)
        {
            return true;
        }
        else
            return false;
    }

    public void Mute()
    {
        // Stops five channels; the UI effect, trigger and fireworks sources are left alone, and
        // IsVoiceOverPlaying is not reset.
        if (audioSource_BackgroundMusic.isPlaying)
        {
            audioSource_BackgroundMusic.Stop();
        }

        if (audioSource_VoiceOver.isPlaying)
        {
            audioSource_VoiceOver.Stop();
        }

        if (audioSource_BackgroundMusic_Pause.isPlaying)
        {
            audioSource_BackgroundMusic_Pause.Stop();
        }

        if (audioSource_LevelEffect1.isPlaying)
        {
            audioSource_LevelEffect1.Stop();
        }

        if (audioSource_LevelEffect2.isPlaying)
        {
            audioSource_LevelEffect2.Stop();
        }
    }
}
