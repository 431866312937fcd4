using UnityEngine;

/// <summary>
/// End-of-run summary screen; its methods have no body.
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
    }
    
    private void HandleRecordStuff()
    {
    }
    
    private void HandleOpenFeintAchievements()
    {
    }
    
    void OnGUI()
    {
    }
    
    private void PlayAudioClip(AudioClip audioClip, float volume)
    {
    }
}
