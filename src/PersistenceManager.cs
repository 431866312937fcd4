/*
 * Persistent single instance that stores settings and run results in PlayerPrefs under fixed
 * string keys. Setters write straight through, and saving a volume resets its cache. SaveRecord
 * folds a finished run into today's bests, the all-time bests and the running totals. It picks its
 * path by whether the saved date is less than a whole day from now, and adds the run to both
 * totals on either path.
 */
using System;
using UnityEngine;

public partial class PersistenceManager : MonoBehaviour
{
    private const string _soundsVolumeKey = "_soundsVolumeKey";
    private const string _musicVolumeKey = "_musicVolumeKey";
    private const string _languageKey = "_languageKey";
    
    private const string _lastDistanceKey = "_lastDistanceKey";
    private const string _lastKillsKey = "_lastKillsKey";
    
    private const string _todayDateKey = "_todayDateKey";
    private const string _todayHighDistanceKey = "_todayHighDistanceKey";
    private const string _todayHighKillsKey = "_todayHighKillsKey";
    private const string _allTimeHighDistanceKey = "_allTimeHighDistanceKey";
    private const string _allTimeHighKillsKey = "_allTimeHighKillsKey";
    private const string _allTimeTotalDistanceKey = "_allTimeTotalDistanceKey";
    private const string _allTimeTotalKillsKey = "_allTimeTotalKillsKey";
    
    /// <summary>
    /// -1 marks an empty cache; each volume save sets it back to -1.
    /// </summary>
    private int _musicVolumeCache = -1;
    private int _soundsVolumeCache = -1;
    
    private static PersistenceManager _instance;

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
    
    public void SaveMusicVolumeSetting(int volume)
    {
        PlayerPrefs.SetInt(_musicVolumeKey, volume);
        _musicVolumeCache = -1;
    }
    
    public void SaveSoundsVolumeSetting(int volume)
    {
        PlayerPrefs.SetInt(_soundsVolumeKey, volume);
        _soundsVolumeCache = -1;
    }

    public void SaveLastDistance(int distance)
    {
        PlayerPrefs.SetInt(_lastDistanceKey, distance);
    }
    
    public void SaveLastKills(int kills)
    {
        PlayerPrefs.SetInt(_lastKillsKey, kills);
    }
    
    private void SaveHighDistance(int distance)
    {
        // Today's value is stored as given, so callers pass the larger of run and record when it
        // must not drop.
        PlayerPrefs.SetInt(_todayHighDistanceKey, distance);
        
        // The all-time best only grows; example: with a stored best of 800, a value of 500 leaves
        // 800 and 900 raises it to 900.
        PlayerPrefs.SetInt(_allTimeHighDistanceKey, 
            Mathf.Max(distance, GetAllTimeDistanceRecord()));
    }
    
    private void SaveHighKills(int kills)
    {
        PlayerPrefs.SetInt(_todayHighKillsKey, kills);
        
        PlayerPrefs.SetInt(_allTimeHighKillsKey, 
            Mathf.Max(kills, GetAllTimeKillsRecord()));
    }
    
    public void SaveRecord(int distance, int kills)
    {
        // TimeSpan.Days counts whole days, so a difference of 23 hours gives 0 and takes the first
        // path, while 25 hours gives 1.
        TimeSpan difference = DateTime.Now.Subtract(GetSavedDateTime());
        
        // check if last save is from today
        if(difference.Days == 0)
        {
            // Example: a today's best of 300 and a run of 450 store 450; a run of 200 keeps 300.
            SaveHighDistance(Mathf.Max(distance, GetTodayDistanceRecord()));
            
            SaveHighKills(Mathf.Max(kills, GetTodayKillsRecord()));
            
            // increment distance
            PlayerPrefs.SetInt(_allTimeTotalDistanceKey, GetAllTimeTotalDistance() + distance);
            
            // increment kills
            PlayerPrefs.SetInt(_allTimeTotalKillsKey, GetAllTimeTotalKills() + kills);
        }
        
        // save is too old
        else
        {
            // DateTime.Now.Day is the day of the month, from 1 to 31.
            PlayerPrefs.SetInt(_todayDateKey, DateTime.Now.Day); 

            // Today's bests start over from this run alone.
            SaveHighDistance(distance);
            
            SaveHighKills(kills);
            
            // preserve last best
            PlayerPrefs.SetInt(_allTimeHighDistanceKey, 
                Mathf.Max(GetLastDistance(), GetAllTimeDistanceRecord()));
            
            // preserve last best
            PlayerPrefs.SetInt(_allTimeHighKillsKey, 
                Mathf.Max(GetLastKills(), GetAllTimeKillsRecord()));
            
            // save distance
            PlayerPrefs.SetInt(_allTimeTotalDistanceKey, GetAllTimeTotalDistance() + distance);
            
            // save kills
            PlayerPrefs.SetInt(_allTimeTotalKillsKey, GetAllTimeTotalKills() + kills);
        }
    }
}
