/*
 * Reads and writes the player's settings and run records through PlayerPrefs, each under its own
 * key. The two volumes are read once into caches, while the language, the first-run flag, the
 * distances and the kills are read on every call. The saved date keeps only a day of the month,
 * and GetSavedDateTime turns it back into a full date in this month or the last.
 */
using System;
using UnityEngine;

public partial class PersistenceManager
{
    private const string _firstRunDoneKey = "_firstRunDoneKey";
    
    /// <summary>
    /// Volumes are steps from 0 to 10; nothing stored means full volume.
    /// </summary>
    public int GetSoundsVolume()
    {
        // A cache of -1 means the value has not been read yet; after the first read, later calls
        // return the cache without reading PlayerPrefs again.
        if(_soundsVolumeCache == -1)
            _soundsVolumeCache = PlayerPrefs.GetInt(_soundsVolumeKey, 10);
        return _soundsVolumeCache;
    }
    
    public int GetMusicVolume()
    {
        if(_musicVolumeCache == -1)
            _musicVolumeCache = PlayerPrefs.GetInt(_musicVolumeKey, 10);
        return _musicVolumeCache;
    }
    
    public Language GetLanguagePref()
    {
        return (Language)PlayerPrefs.GetInt(_languageKey, (int)Language.None);
    }
    
    public void SaveLanguagesPref(Language language)
    {
        PlayerPrefs.SetInt(_languageKey, (int)language);
    }
    
    public bool HasFirstRunBeenCompleted()
    {
        // Only a stored 1 counts as done; any other value, or no value, reads as not done.
        return PlayerPrefs.GetInt(_firstRunDoneKey, 0) == 1;
    }
    
    public void SaveFirstRunDone()
    {
        PlayerPrefs.SetInt(_firstRunDoneKey, 1);
    }
    
    /// <summary>
    /// Only the day of the month is stored: a day after today's is taken from last month. With no
    /// date stored the save counts as too old.
    /// </summary>
    public DateTime GetSavedDateTime()
    {
        if(!PlayerPrefs.HasKey(_todayDateKey))
            return DateTime.MinValue;
        
        // Today's local date, with the time of day cut off.
        DateTime today = DateTime.Now.Date;
        int day = PlayerPrefs.GetInt(_todayDateKey);
        // Example: with the 31st stored and today the 15th, 31 is after 15, so last month is used,
        // and if that month had 28 days Math.Min clamps the result to its 28th. A stored 10 on the
        // 15th stays in this month.
        DateTime month = day <= today.Day ? today : today.AddMonths(-1);
        return new DateTime(month.Year, month.Month, Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)));
    }
    
    public int GetLastDistance()
    {
        return PlayerPrefs.GetInt(_lastDistanceKey, 0);
    }
    
    public int GetLastKills()
    {
        return PlayerPrefs.GetInt(_lastKillsKey, 0);
    }
    
    public int GetTodayDistanceRecord()
    {
        return PlayerPrefs.GetInt(_todayHighDistanceKey, 0);
    }
    
    public int GetTodayKillsRecord()
    {
        return PlayerPrefs.GetInt(_todayHighKillsKey, 0);
    }
    
    public int GetAllTimeDistanceRecord()
    {
        return PlayerPrefs.GetInt(_allTimeHighDistanceKey, 0);
    }
    
    public int GetAllTimeKillsRecord()
    {
        return PlayerPrefs.GetInt(_allTimeHighKillsKey, 0);
    }
    
    public int GetAllTimeTotalDistance()
    {
        return PlayerPrefs.GetInt(_allTimeTotalDistanceKey, 0);
    }
    
    public int GetAllTimeTotalKills()
    {
        return PlayerPrefs.GetInt(_allTimeTotalKillsKey, 0);
    }
    
    public void ResetLastDistance()
    {
        // The Reset methods store 0 rather than deleting the key, and the getters default to 0, so
        // they read 0 either way.
        PlayerPrefs.SetInt(_lastDistanceKey, 0);
    }
    
    public void ResetLastKills()
    {
        PlayerPrefs.SetInt(_lastKillsKey, 0);
    }
    
    public void ResetTodayDistanceRecord()
    {
        PlayerPrefs.SetInt(_todayHighDistanceKey, 0);
    }
    
    public void ResetTodayKillsRecord()
    {
        PlayerPrefs.SetInt(_todayHighKillsKey, 0);
    }
    
    public void ResetAllTimeDistanceRecord()
    {
        PlayerPrefs.SetInt(_allTimeHighDistanceKey, 0);
    }
    
    public void ResetAllTimeKillsRecord()
    {
        PlayerPrefs.SetInt(_allTimeHighKillsKey, 0);
    }
}
