/*
 * Persistent single instance that moves the game between three scenes. GoToIntro, GoToRunning and
 * GoToOutro only record the wanted level, and Update starts the change whenever that differs from
 * the current one. The change fades the screen out through FadeToBlack while LoadNextLevel waits
 * DevConfig._uiFadeDelaySeconds, loads the scene, records it as current and fades back in. _locked
 * is held through that wait, so requests made during it are dropped.
 */
using UnityEngine;
using System.Collections;

public class FlowManager : MonoBehaviour
{
    private static FlowManager _instance;
    private int _intro = 1;
    private int _running = 2;
    private int _outro = 3;
    /// <summary>
    /// Current and next both start at 2, so nothing loads until a GoTo call asks for a different
    /// level.
    /// </summary>
    private int _currentLevel = 2; // update _justBooted in Menu if modified
    private int _nextLevel = 2; // update _justBooted in Menu if modified
    private bool _locked = false;
    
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

    public void GoToIntro()
    {   
        if(_locked)
            return;

        _nextLevel = _intro;
    }
    
    public void GoToRunning()
    {   
        if(_locked)
            return;

        _nextLevel = _running;
    }
    
    public void GoToOutro()
    {   
        if(_locked)
            return;

        _nextLevel = _outro;
    }
    
    void Start()
    {   
        
    }
    
    void Update()
    {
        // The lock also keeps Update from starting the change again on every frame while a load is
        // pending.
        if(_currentLevel != _nextLevel && !_locked) {
            FadeCameraOut();
        }
    }

    IEnumerator LoadNextLevel()
    {   
        _locked = true;
        
        yield return new WaitForSeconds(DevConfig._uiFadeDelaySeconds);
            
        if (_nextLevel == _intro)
        {
            Application.LoadLevel("RunnerIntro");
            _currentLevel = _intro;
        }
        else if (_nextLevel == _running)
        {
            Application.LoadLevel("RunnerRunning"); 
            _currentLevel = _running;
        }
        else if (_nextLevel == _outro)
        {
            Application.LoadLevel("RunnerOutro"); 
            _currentLevel = _outro;
        }
        
        FadeCameraIn();
        
        _locked = false;
    }    
    
    void FadeCameraIn()
    {   
        StartCoroutine(GetComponent<FadeToBlack>().FadeIn());
    }
    
    void FadeCameraOut()
    {       
        // Stopping first leaves at most one pending load; this works only because LoadNextLevel is
        // always started by name.
        StopCoroutine("LoadNextLevel");
        StartCoroutine("LoadNextLevel");
        StartCoroutine(GetComponent<FadeToBlack>().FadeOut());
    }
}
