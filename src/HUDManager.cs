/*
 * Heads-up display for a run. Each physics step it writes the camera's x as metres, clears the
 * kills text 2 seconds after the last kill, shows DAY or NIGHT for the last time of day it was
 * told, and names combos of 2 to 4. Other scripts push values in through the Notify methods. After
 * NotifyRunnerDead the game-over quad shows, a fade starts a second later, and from 10 seconds on
 * each step asks FlowManager for the outro.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
    private static HUDManager _instance;
    
    private bool _isRunnerDead = false;
    private float _timeSeenDead = 0;
    
    private int _lastSeenDistance = -1;
    private int _lastSeenKills = -1;
    private int _lastSeenCombo = -1;
    /// <summary>
    /// -1 until NotifyTimeOfDay is called; no case matches it, so the time text keeps whatever it
    /// already had.
    /// </summary>
    private int _lastSeenTimeOfDay = -1;
    
    private int _finalComboSize = -1;
    private float _timeComboFinished = -1;
    private float _timeLastSeenKills = -1;
    
    private bool _fadeInDone = false;
    
    private GameObject _camera;
    private TextMesh _distanceTextMesh;
    private TextMesh _killsTextMesh;
    private TextMesh _comboTextMesh;
    private TextMesh _timeOfDayTextMesh;
    
    private GameObject _gameOver;
    
    void Awake()
    {
        _instance = this;
    }
    
    public void NotifyRunnerDead()
    {
        // Repeated calls keep the first time of death, so the 1 s and 10 s delays are measured
        // from it.
        if(_isRunnerDead)
            return;
        
        _isRunnerDead = true;
        _timeSeenDead = Time.time;
        _gameOver.renderer.enabled = true;
    }
    
    /// <summary>
    /// The kills show for 2 s.
    /// </summary>
    public void NotifyKills(int kills, int combo)
    {
        _lastSeenKills = kills;
        _lastSeenCombo = combo;
        _timeLastSeenKills = Time.time;
        _killsTextMesh.text = kills + " KILLS";
    }
    
    /// <summary>
    /// The combo is over: its text goes.
    /// </summary>
    public void NotifyComboFinished()
    {
        _lastSeenCombo = -1;
        _comboTextMesh.text = "";
    }
    
    /// <summary>
    /// From 0 to 5, a sixth of the day each, the first three by day.
    /// </summary>
    public void NotifyTimeOfDay(int timeOfDay)
    {
        _lastSeenTimeOfDay = timeOfDay;
    }
    
    void Start()
    {
        _camera = GameObject.Find("Runner_Camera");
        _distanceTextMesh = transform.Find("DistanceText").GetComponent<TextMesh>();
        _killsTextMesh = transform.Find("KillText").GetComponent<TextMesh>();
        _comboTextMesh = transform.Find("ComboText").GetComponent<TextMesh>();
        _timeOfDayTextMesh = transform.Find("TimeText").GetComponent<TextMesh>();
        
        // Found by name in Start; NotifyRunnerDead needs it, so it must not be called before Start
        // has run.
        _gameOver = GameObject.Find("Quad_Game_Over");
        // shown once the hero is dead
        _gameOver.renderer.enabled = false;
    }

    void FixedUpdate()
    {
        if(!_camera)
            return;
        
        if (_isRunnerDead) 
        {
            // _fadeInDone makes the fade start once, on the first step 1 s or more after death.
            if(Time.time - _timeSeenDead >= 1f && !_fadeInDone) {
                StartCoroutine(GetComponent<FadeToBlack>().FadeIn());
                _fadeInDone = true;
            }
            
            // Every step from 10 s on repeats the request; FlowManager's GoToOutro only records
            // the wanted level, so repeats change nothing.
            if(Time.time - _timeSeenDead >= 10)
            {
                LoadSummary();
            }
        }
        
        
        // Handle heads-up display
        _distanceTextMesh.text = ((int)_camera.transform.position.x)+ "m";
        
        _lastSeenDistance = (int)_camera.transform.position.x;
        
        // Example: a kill at 30.0 s leaves the text up until the first step after 32.0 s.
        if(Time.time > _timeLastSeenKills + 2)
            _killsTextMesh.text = "";
        
        int toPrint = _lastSeenTimeOfDay;
        switch(toPrint) {
            case 0 :
                _timeOfDayTextMesh.text = "DAY";
                break;
            case 1 :
                _timeOfDayTextMesh.text = "DAY";
                break;
            case 2 :
                _timeOfDayTextMesh.text = "DAY";
                break;
            case 3 :
                _timeOfDayTextMesh.text = "NIGHT";
                break;
            case 4 :
                _timeOfDayTextMesh.text = "NIGHT";
                break;
            case 5 :
                _timeOfDayTextMesh.text = "NIGHT";
                break;
        }
        
        // Combos of 5 or more match no case and are left blank; 0 and 1 leave the text as it is,
        // and NotifyComboFinished is what clears it.
        if(_lastSeenCombo >= 2)
        {
            _comboTextMesh.text = "";
            switch(_lastSeenCombo) {
                case 2 :
                    _comboTextMesh.text = "DOUBLE KILL";
                    break;
                case 3 :
                    _comboTextMesh.text = "TRIPLE KILL";
                    break;
                case 4 :
                    _comboTextMesh.text = "MULTI KILL";
                    break;
            }
        }
        
        _finalComboSize = -1;
    }
    
    private void LoadSummary()
    {    
        ((FlowManager)FindObjectOfType(typeof(FlowManager))).GoToOutro();
    }
}
