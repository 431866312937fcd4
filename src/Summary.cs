/*
 * Start reads the last run and the stored records, decides which records the run beats, saves it,
 * unlocks achievements, submits scores, shows both buttons and plays the counter sound. OnGUI then
 * works from the time since Start: the distance and kill counters roll up from 0, then the stamp
 * sound plays once and the rank icon appears. The TODAY and ALL TIME lines show the larger of run
 * and record, with a NEW RECORD tag when either value was beaten.
 */
using UnityEngine;

/// <summary>
/// End-of-run summary screen: the run against the records, achievements, and the way on.
/// </summary>
public class Summary : MonoBehaviour
{
    private Color _guiColor;
    public Font _font;
    public Texture[] _rankIcons;
    public Texture _summaryBackground;
    public Texture _buttonMenu;
    public Texture _buttonPlayAgain;
    public AudioClip _stampSound;
    public AudioClip _counterSound;
    private float _startTime;
    private float _stampStartTime;
    private bool _stampSoundPlayed;
    private bool _counterSoundStopped;
    private float _x;
    private float _y;
    private int _distance;
    private int _kills;
    private int _todayDistanceRecord;
    private bool _todayDistanceRecordAchieved;
    private int _todayKillsRecord;
    private bool _todayKillsRecordAchieved;
    private int _allTimeDistanceRecord;
    private bool _allTimeDistanceRecordAchieved;
    private int _allTimeKillsRecord;
    private bool _allTimeKillsRecordAchieved;
    private float _displayDuration;
    private int fadeDurationInFrames;
    
    void Start()
    {
        _startTime = Time.time;
        _guiColor = new Color(1, 1, 1, 0);
        // Seconds for the counters to roll up; the stamp sound and rank icon wait for this as
        // well.
        _displayDuration = 2;
        fadeDurationInFrames = 15;
        _x = 280;
        _y = 120;
        
        HandleRecordStuff();
        HandleOpenFeintAchievements();
        
        transform.Find("Menu_ButtonsGame/ProceedButton_Menu").GetComponent<ProceedButton>().ShowButton();
        transform.Find("Menu_ButtonsGame/ProceedButton_PlayAgain").GetComponent<ProceedButton>().ShowButton();
        
        PlayAudioClip(_counterSound, 1);
    }
    
    /// <summary>
    /// Compares the run with the records kept before it, strictly, then saves it into them. Today's
    /// records count only when they were set today.
    /// </summary>
    private void HandleRecordStuff()
    {
        PersistenceManager persistenceManager = (PersistenceManager)FindObjectOfType(typeof(PersistenceManager));
        // Example: a save 30 hours old gives Days = 1, so today's records count as 0 and any run
        // above 0 sets a new today record.
        bool savedToday = System.DateTime.Now.Subtract(persistenceManager.GetSavedDateTime()).Days == 0;
        
        _distance = persistenceManager.GetLastDistance();
        _kills = persistenceManager.GetLastKills();
        _todayDistanceRecord = savedToday ? persistenceManager.GetTodayDistanceRecord() : 0;
        _todayKillsRecord = savedToday ? persistenceManager.GetTodayKillsRecord() : 0;
        _allTimeDistanceRecord = persistenceManager.GetAllTimeDistanceRecord();
        _allTimeKillsRecord = persistenceManager.GetAllTimeKillsRecord();
        
        // Strict comparison: with a record of 500, a 500 m run gives false and a 501 m run gives
        // true.
        _todayDistanceRecordAchieved = _distance > _todayDistanceRecord;
        _todayKillsRecordAchieved = _kills > _todayKillsRecord;
        _allTimeDistanceRecordAchieved = _distance > _allTimeDistanceRecord;
        _allTimeKillsRecordAchieved = _kills > _allTimeKillsRecord;
        
        // Must come after the reads above; saving first would make the run its own record and
        // every flag false.
        persistenceManager.SaveRecord(_distance, _kills);
    }
    
    /// <summary>
    /// Unlocks what the run and the totals earned, and submits the run to both boards.
    /// </summary>
    private void HandleOpenFeintAchievements()
    {
        OpenFeintManager openFeintManager = (OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager));
        PersistenceManager persistenceManager = (PersistenceManager)FindObjectOfType(typeof(PersistenceManager));
        
        // Thresholds are checked independently, so a 5200 m run unlocks the 1000, 2000 and 5000
        // metre achievements together.
        if(_distance >= 1000)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_1000M);
        if(_distance >= 2000)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_2000M);
        if(_distance >= 5000)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_5000M);
        if(_distance >= 10000)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_10000M);
        // Needs both 1000 m or more and zero kills in the same run.
        if(_distance >= 1000 && _kills == 0)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_THE_PACIFIST);
        if(_kills >= 20)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_20_KILLS);
        if(_kills >= 50)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_50_KILLS);
        if(_kills >= 100)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_KILL_THEM_ALL);
        // a marathon's length, run in all
        if(persistenceManager.GetAllTimeTotalDistance() >= 42195)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_MARATHON);
        // Both totals are read after SaveRecord in HandleRecordStuff, which Start calls first, so
        // they already include this run.
        if(persistenceManager.GetAllTimeTotalKills() >= 1000)
            openFeintManager.UnlockAchievement(OpenFeintManager._ach_id_1000_KILLS);
        
        // Both boards get this run's values whether or not they are records.
        openFeintManager.SubmitHighScore(_distance, OpenFeintManager._lb_id_distance);
        openFeintManager.SubmitHighScore(_kills, OpenFeintManager._lb_id_kills);
    }
    
    /// <summary>
    /// Fades in; the counters roll up over _displayDuration, then the rank is stamped, one rank a
    /// thousand metres.
    /// </summary>
    void OnGUI()
    {
        // Example: 1 s after Start progress is 0.5, so a 1200 m run shows 600 m.
        float progress = Mathf.Clamp01((Time.time - _startTime) / _displayDuration);
        // The fade length is 15 frames at the current frame's deltaTime, recomputed on each call;
        // at 0.02 s a frame the GUI is fully opaque 0.3 s after Start.
        _guiColor.a = Mathf.Clamp01((Time.time - _startTime) / (fadeDurationInFrames * Time.deltaTime));
        
        // Runs once, on the first call with progress at 1, and records the stamp time.
        if(progress >= 1 && !_counterSoundStopped)
        {
            _counterSoundStopped = true;
            _stampStartTime = Time.time;
        }
        
        // _counterSoundStopped is already set by then, so the stamp sound plays in that same call,
        // just once.
        if(_counterSoundStopped && !_stampSoundPlayed)
        {
            PlayAudioClip(_stampSound, 1);
            _stampSoundPlayed = true;
        }
        
        GUI.color = _guiColor;
        GUI.DrawTexture(new Rect(8, 76, 824, 440), _summaryBackground, ScaleMode.StretchToFill, true, 0);
        
        GUIStyle style = new GUIStyle();
        style.normal.textColor = _guiColor;
        style.font = _font;
        GUI.Label(new Rect(_x, _y, 400, 40), "DISTANCE: " + (int)(_distance * progress) + "m", style);
        GUI.Label(new Rect(_x, _y + 40, 400, 40), "KILLS: " + (int)(_kills * progress), style);
        // Showing the larger value means a new record displays the run's own number; one tag
        // covers distance and kills together.
        GUI.Label(new Rect(_x, _y + 100, 400, 40), "TODAY: " + Mathf.Max(_distance, _todayDistanceRecord) + "m " + Mathf.Max(_kills, _todayKillsRecord) + (_todayDistanceRecordAchieved || _todayKillsRecordAchieved ? " NEW RECORD" : ""), style);
        GUI.Label(new Rect(_x, _y + 140, 400, 40), "ALL TIME: " + Mathf.Max(_distance, _allTimeDistanceRecord) + "m " + Mathf.Max(_kills, _allTimeKillsRecord) + (_allTimeDistanceRecordAchieved || _allTimeKillsRecordAchieved ? " NEW RECORD" : ""), style);
        
        // Integer division picks the icon and Min caps it: with 4 icons, 2500 m gives index 2 and
        // 9000 m index 3; an empty array draws nothing.
        if(_stampSoundPlayed && _rankIcons.Length > 0)
            GUI.DrawTexture(new Rect(_x + 320, _y, 128, 128), _rankIcons[Mathf.Min(_distance / 1000, _rankIcons.Length - 1)], ScaleMode.StretchToFill, true, 0);
    }
    
    private void PlayAudioClip(AudioClip audioClip, float volume)
    {
        // The clip volume is scaled by the stored sounds setting times 0.1; a setting of 10 with
        // volume 1 plays at 1.0.
        AudioSource.PlayClipAtPoint(audioClip, transform.position, volume * ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetSoundsVolume() * 0.1F);
    }
}
