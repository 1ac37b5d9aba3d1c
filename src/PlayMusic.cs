using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

// Plays the music through the AudioSource beside it; the music runs between the scenes
public class PlayMusic : MonoBehaviour
{
    //Is the menu's own music
    public AudioClip titleMusic;
    //Is the loop of the game's scenes
    public AudioClip levelMusic;

    AudioSource musicSource;
    //Counts the fades, so that a new one ends the one still running
    int fades;

    void Awake()
    {
        musicSource = GetComponent<AudioSource>();
    }

    //Plays the loop that belongs to the scene just loaded, at full volume
    public void PlayLevelMusic()
    {
        fades++;
        musicSource.volume = 1;
        if(SceneManager.GetActiveScene().buildIndex == 0)
        {
            PlaySelectedMusic(titleMusic);
        }
        else
        {
            PlaySelectedMusic(levelMusic);
        }
    }

    //Plays the clip in a loop
    public void PlaySelectedMusic(AudioClip music)
    {
        musicSource.clip = music;
        musicSource.loop = true;
        musicSource.Play();
    }

    //Brings the volume to 0 over fadeTime seconds
    public void FadeDown(float fadeTime)
    {
        StartCoroutine(FadeVolume(0, fadeTime));
    }

    //Brings the volume to full over fadeTime seconds
    public void FadeUp(float fadeTime)
    {
        StartCoroutine(FadeVolume(1, fadeTime));
    }

    IEnumerator FadeVolume(float endVolume, float fadeTime)
    {
        int fade = ++fades;
        float startVolume = musicSource.volume;
        float counter = 0;

        while (counter < fadeTime && fade == fades)
        {
            counter += Time.deltaTime;
            musicSource.volume = Mathf.Lerp(startVolume, endVolume, counter / fadeTime);
            yield return null;
        }
    }
}
