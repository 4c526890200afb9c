/*
 * Plays the story narration and an intro background track together, then loads the "Loading" scene
 * once the story clip's length has passed. The book sound is played separately on request, and
 * every sound here is set to play once without looping.
 */
using UnityEngine;
using System.Collections;

public class AudioStoryManager : MonoBehaviour 
{
    [SerializeField]
    private AudioSource audioStorySource;
    [SerializeField]
    private AudioSource audioBookSource;
    [SerializeField]
    private AudioSource audioInitBackgroundSource;

    public void Init()
    {
        PlayInitBackgroundAudio();
        PlayStoryAudio();
        // The coroutine is started by its name as a string, so renaming ILoadScene breaks the
        // scene change.
        StartCoroutine("ILoadScene");
    }
    IEnumerator ILoadScene()
    {
        // The wait equals the story clip's duration, so a 40-second clip loads the scene after 40
        // seconds.
        yield return new WaitForSeconds(GetStoryAudioLength());
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
    }
    float GetStoryAudioLength()
    {
        return audioStorySource.clip.length;
    }
    void PlayStoryAudio()
    {
        PlayAudio(audioStorySource);
    }
    void PlayInitBackgroundAudio()
    {
        PlayAudio(audioInitBackgroundSource);
    }
    public void PlayBookAudio()
    {
        PlayAudio(audioBookSource);
    }

    void PlayAudio(AudioSource audioSource)
    {
        // Looping is turned off so the story clip ends in step with the timed scene load.
        audioSource.loop = false;
        audioSource.Play();
    }
}
