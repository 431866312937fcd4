/*
 * Keeps one music player alive across scene loads and drives the volume of its AudioSource. Start
 * and UpdateMusicVolume read the stored music setting through PersistenceManager, scale it by 0.1
 * into _appMusicVolume and apply it at once. StartMusic and StopMusic each cancel any fade in
 * progress, then run a per-frame fade between silence and that level. Quitting puts the volume
 * back to full.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;
    private float _appMusicVolume;
    private static float _lastSeenTime;

    void Awake()
    {
        // ensure application won't be destroyed while loading new levels
        DontDestroyOnLoad(gameObject);

        // if there's already one registered, destroy ourselves
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }

        // otherwise, register ourselves and continue executing
        _instance = this;
    }

    void OnApplicationQuit()
    {
        // ensure we set the music volume to max again
        SetVolume(1.0F);
    }
    
    void SetVolume(float volume)
    {
        audio.volume = volume;
    }
    
    void Start()
    {
        // A stored setting of 7 gives 0.7; both fades scale against this value, so it has to be
        // set before StartMusic or StopMusic runs.
        _appMusicVolume = ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetMusicVolume() * 0.1F;
        SetVolume(_appMusicVolume);
    }
    
    public void StartMusic()
    {
        // Both fades are stopped before one starts, so two never write the volume in the same
        // frame; stopping by name works only because they are also started by name.
        StopCoroutine("FadeVolumeDown");
        StopCoroutine("FadeVolumeUp");
        StartCoroutine("FadeVolumeUp");
    }
    
    public void StopMusic()
    {
        StopCoroutine("FadeVolumeDown");
        StopCoroutine("FadeVolumeUp");
        StartCoroutine("FadeVolumeDown");
    }
    
    IEnumerator FadeVolumeDown()
	{
		// Eleven frames from full to silent; example: with _appMusicVolume at 0.8 the steps are
		// 0.8, 0.72, 0.64 and so on down to exactly 0.
		for(int i = 10; i >= 0; i--)
		{
			SetVolume((i * 0.1F) * _appMusicVolume);
			yield return null;
		}
	}  
    
    IEnumerator FadeVolumeUp()
	{
		for(int i = 0; i <= 10; i++)
		{
			SetVolume((i * 0.1F) * _appMusicVolume);
			yield return null;
		}
	}  
    
    public void UpdateMusicVolume()
    {
        _appMusicVolume = ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetMusicVolume() * 0.1F;
        SetVolume(_appMusicVolume);
    }
}
