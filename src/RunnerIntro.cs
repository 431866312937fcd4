/*
 * Intro screen that marks the first run done and clears the last distance and kills, then draws
 * _background in a fixed rectangle at a fading alpha. The fade starts after 31 frames. Once its
 * counter reaches 0, a press asks FlowManager for the running scene, just once thanks to _loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RunnerIntro : MonoBehaviour
{
    public Texture2D _background;
    
    private float _startTime = 0;
    private bool _canProceed = false;
    private bool _loading = false;
    private Color _guiColor;  
    private int fadeDurationInFrames = 1;
    
    void Start()
    {
        ((OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager))).NotifyFirstRunDone();
        ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).ResetLastDistance();
        ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).ResetLastKills();
        
        StartCoroutine("FadeIn");
    }
    
    void Update()
    {
        if(Input.GetMouseButtonDown(0) && !_loading && _canProceed)
        {
            _loading = true;
            
            // launch running level
            LoadNextLevel();
        }
    }
    
    private void LoadNextLevel()
    {
        ((FlowManager)FindObjectOfType(typeof(FlowManager))).GoToRunning();
    }
        
    void OnGUI()
    {
        // Alpha goes below 0 only while the fade counter is negative; it is held at 0 so nothing
        // is drawn with a negative alpha.
        _guiColor.a = _guiColor.a < 0 ? 0 : _guiColor.a;
        GUI.color = _guiColor;
        GUI.DrawTexture (new Rect( 8, 76, 824, 440), _background, ScaleMode.StretchToFill, true, 0);
    }
    
    public IEnumerator FadeIn() 
    {
        // make sure touch doesn't halt
        for(int i = 0; i <= 30; i++)
            yield return new WaitForEndOfFrame();
        
        _guiColor = new Color(1f, 1f, 1f, 0.2f);
        
        // With fadeDurationInFrames = 1, -1 / 2 is 0 by integer division, so the loop runs i = 0
        // and 1: presses are accepted from the first frame, at alpha 0, and the next frame shows
        // alpha 1.
        for(int i = -fadeDurationInFrames / 2; i <= fadeDurationInFrames; i++) {

            // once half way through, let user proceed
            if(i == 0)
                _canProceed = true;
            
            _guiColor.a = i / (float)fadeDurationInFrames;
            yield return new WaitForEndOfFrame();
        } 
    }
}
