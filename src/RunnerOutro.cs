/*
 * Outro screen that stops the music, reads the last run's distance and the all-time distance
 * record, and draws the background and a RUN LENGTH label at the fading GUI alpha. A press, once
 * the fade allows it, asks FlowManager for the running scene. Otherwise, after 10 seconds of
 * counted frames, it asks for the intro. _loading makes whichever comes first the only request.
 */
using UnityEngine;
using System.Collections;

public class RunnerOutro : MonoBehaviour
{
    public Texture2D _background;
    
    private float _startTime = 0;
    private bool _canProceed = false;
    private bool _loading = false;
    private Color _guiColor;  
    public Font _font;
    private int _distance;
    private int _recordDistance;
    private int _newRecordDistance;
    private bool _newRecordAchieved = false;
    
    private float _displayLength = 10.0f;
    private float _displayCounter = 0.0f;    
    
    private int fadeDurationInFrames = 1; // frames
    
    void Start()
    {
        // Starts fully transparent, so nothing shows during the 31 frames before the fade loop.
        _guiColor = new Color(1f, 1f, 1f, 0);

        ((AudioManager)FindObjectOfType(typeof(AudioManager))).StopMusic();
        StartCoroutine("FadeIn");
        
        _distance = ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetLastDistance();
        _recordDistance = ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetAllTimeDistanceRecord();
        HandleRecordStuff();
    }
    
    void Update()
    {
        // The timer only counts on frames with no accepted touch; once _loading is set, no
        // other load is asked for.
        if(Input.GetMouseButtonDown(0) && !_loading && _canProceed)
        {
            _loading = true;
            LoadRunning();
        }

        else
        {
            _displayCounter += Time.deltaTime;
            // Example: at 60 frames a second the intro is asked for on about the 600th counted
            // frame if no press came first.
            if(_displayCounter >= _displayLength && !_loading)
            {
                _loading = true;
                LoadIntro();
            }
        }
    }
    
    void LoadRunning()
    {
        ((FlowManager)FindObjectOfType(typeof(FlowManager))).GoToRunning();
    }
    
    void LoadIntro()
    {
        ((FlowManager)FindObjectOfType(typeof(FlowManager))).GoToIntro();
    }
    
    private void HandleRecordStuff()
    {
        // check if player has reached a new record
        if(_distance > _recordDistance)
        {
            // Set only when the run beats the stored record strictly; an equal distance does not
            // count.
            _newRecordAchieved = true;
            _newRecordDistance = _distance;
        }
    }
    
    void OnGUI()
    {
        // draw background
        _guiColor.a = _guiColor.a < 0 ? 0 : _guiColor.a;
        GUI.color = _guiColor;
        GUI.DrawTexture (new Rect( 8, 76, 824, 440), _background, ScaleMode.StretchToFill, true, 0);
        
        // draw end game titles
        GUIStyle distanceStyle = new GUIStyle();
        // The label uses the same _guiColor, so it fades with the background.
        distanceStyle.normal.textColor = _guiColor;
        distanceStyle.font = _font;
        GUI.Label(new Rect(280, 440, 250, 50), "RUN LENGTH: " + _distance + "m", distanceStyle);
    }
    
    public IEnumerator FadeIn() 
    {
        // make sure touch doesn't halt
        for(int i = 0; i <= 30; i++)
            yield return new WaitForEndOfFrame();
        
        _guiColor = new Color(1f, 1f, 1f, 0.2f);
        
        // With fadeDurationInFrames = 1 the start is -1 / 2 = 0 by integer division, so alpha is
        // set to 0 and then 1, and _canProceed turns on in the first frame.
        for(int i = -fadeDurationInFrames / 2; i <= fadeDurationInFrames; i++) {

            _guiColor.a = i / (float)fadeDurationInFrames;
            
            // once half way through, let user proceed
            if(i == 0)
                _canProceed = true;
            
            yield return new WaitForEndOfFrame();
        } 
    }
}
