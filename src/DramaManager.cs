using UnityEngine;
using System.Collections;

/// <summary>
/// Controls run speed, camera zoom and marker, combo and kill counters, and the end of the run.
/// </summary>
public class DramaManager : MonoBehaviour
{   
    private static DramaManager _instance;
    
    private GameObject _camera;
    private RunnerCameraController _runnerCameraController;
    private GameObject _runner;
    private GameObject _marker;
    private RunnerController _runnerController;
    
    private bool _play = false;
    private bool _ready = false;
    private float _distanceTravelled = 0;
    private int _enemiesKilled = 0;
    private int _currentCombo = 0;
    private bool _statsSaved = false;
    private float _nextBlockX = -5;
    
    
    private float _configBaseRunSpeed;
    private float _configMaxRunSpeed;
    private float _configDistanceToFullSpeed;
    
    private float _cameraBaseline;
    /// <summary>
    /// The zoom margin starts at 0.3 with no combo, 0.6 at one kill, and 1 from two kills up.
    /// </summary>
    private float _cameraTargetBaseline = 0.3f;
    
    public void BreakCombo()
    {
        // Stops the combo text fade, if it is running, before the count is cleared; the fade
        // starts again for the combo that is now over.
        StopCoroutine("FadeOutCurrentComboText");
        _currentCombo = 0;
        StartCoroutine("FadeOutCurrentComboText");
    }
    
    public void RegisterEnemyKill()
    {
        _enemiesKilled++;
        _currentCombo++;
        ((HUDManager)FindObjectOfType(typeof(HUDManager))).NotifyKills(_enemiesKilled, _currentCombo);
    }
    
    /// <summary>
    /// The run is over: it is saved once, and from then on a touch leaves for the tutorial.
    /// </summary>
    public void NotifyRunnerDead()
    {
        _play = false;
        
        if(_statsSaved)
            return;
        _statsSaved = true;
        
        ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveLastDistance((int)_distanceTravelled);
        ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveLastKills(_enemiesKilled);
    }
    
    /// <summary>
    /// Registered in Awake, which needs the observer and the Marquee object to exist already.
    /// </summary>
    void Awake()
    {
        ((LocalizedAssetsObserver)FindObjectOfType(typeof(LocalizedAssetsObserver))).AddLocalizedAsset(GameObject.Find("Marquee").GetComponent<LocalizedMaterialAsset>());
    }
    
    void Start()
    {
        _configBaseRunSpeed = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigBaseRunSpeed();
        _configMaxRunSpeed = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigMaxRunSpeed();  
        _configDistanceToFullSpeed = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigDistanceToFullSpeed();
        
        _camera = GameObject.Find("Runner_Camera");
        _runnerCameraController = _camera.GetComponent<RunnerCameraController>();
        _runner = GameObject.Find("Runner");
        _runnerController = (RunnerController)_runner.GetComponent("RunnerController");
        _marker = GameObject.Find("Marker");
        
        // enemy ids count from 0 each run
        ((OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager))).ClearEnemyIdDeath();
    }

    public void Play()
    {
        _play = true;
    }
    
    /// <summary>
    /// Keeps blocks coming up to 10 units ahead of the camera: up to x = 10 they make flat ground
    /// for the hero to land and set off on, then gaps open, tops step up or down within a jump, and
    /// enemies and props stand on them.
    /// </summary>
    void HandleAddBlock() 
    {
        BlocksFactory blocksFactory = (BlocksFactory)FindObjectOfType(typeof(BlocksFactory));
        
        while(_nextBlockX < _camera.transform.position.x + 10)
        {
            bool ground = _nextBlockX < 10;
            int block = Random.Range(0, blocksFactory._prefabs.Length);
            float width = blocksFactory._templates[block]._width;
            float top = ground ? 0 : Random.Range(-1, 2) * 0.25f;
            
            blocksFactory.Spawn(block, new Vector3(_nextBlockX + width / 2, top - blocksFactory._templates[block]._height / 2, 0));
            
            Vector3 left = new Vector3(_nextBlockX, top, 0);
            Vector3 right = new Vector3(_nextBlockX + width, top, 0);
            if(!ground)
            {
                if(Random.value < 0.6f)
                    ((EnemiesManager)FindObjectOfType(typeof(EnemiesManager))).AddRandomEnemies(left + new Vector3(0, 0.25f, 0), right + new Vector3(-1, 0.25f, 0), Random.Range(1, 4));
                ((PropsManager)FindObjectOfType(typeof(PropsManager))).AddRandomProps(left + new Vector3(0, 0.15f, 0), right + new Vector3(0, 0.15f, 0));
            }
            
            _nextBlockX += width + (ground ? 0 : Random.Range(0.5f, 1.5f));
        }
    }
    
    void HandleMarker() 
    {
        if(!_runner)
            return;
        // update marker
        if(_marker)
        {
            _marker.transform.position = new Vector3(
                _runner.transform.position.x,
                _marker.transform.position.y,
                _marker.transform.position.z);
        }
    }
    
    void HandleCamera() 
    {
        // update camera
        if(_camera) {
             // The camera is locked to the runner's x here and keeps its y and z.
             _camera.transform.position = new Vector3(_runner.transform.position.x, _camera.transform.position.y, _camera.transform.position.z);
            
            _cameraTargetBaseline             = _currentCombo == 0 ? 0.3f : (_currentCombo == 1 ? 0.6f : 1f);
            // The Lerp is driven by frame time, so the zoom moves towards its target at about 5
            // units per second, scaled.
            _cameraBaseline = Mathf.Lerp(_cameraBaseline, _cameraTargetBaseline, 5f * Time.deltaTime);
            
            // A faster run zooms out; speed 20 with a baseline of 0.3 gives a size of 2.3.
            _camera.camera.orthographicSize = _runnerController.runSpeed / 10 + _cameraBaseline;
        }
    }
    
    void HandleDistance()
    {
        // Uses last step's distance, so speed lags one physics step; the first 5 units stay at
        // base speed, and Lerp stops at max speed past 5 + _configDistanceToFullSpeed.
        _runnerController.runSpeed = Mathf.Lerp(_configBaseRunSpeed, _configMaxRunSpeed, (_distanceTravelled - 5) / _configDistanceToFullSpeed);
        _distanceTravelled = _runnerController.transform.position.x;
    }
    
    /// <summary>
    /// The marker fades in over the first second.
    /// </summary>
    IEnumerator RevealMarker()
    {
        for(int i = 0; i <= 50; i++)
        {
            _marker.renderer.material.color = new Color(1, 1, 1, i / 50f);
            yield return null;
        }
    }
    
    /// <summary>
    /// A combo that is over leaves its text up for a second; a new combo's text stays.
    /// </summary>
    IEnumerator FadeOutCurrentComboText()
    {
        yield return new WaitForSeconds(1);
        if(_currentCombo < 2)
            ((HUDManager)FindObjectOfType(typeof(HUDManager))).NotifyComboFinished();
    }
    
    public void ShakeCamera(float intensity)
    {
        _runnerCameraController.Shake(intensity);
    }
    
    void Update()
    {
        if(!_ready)
        {
            // Started only on the first Update.
            StartCoroutine("RevealMarker");
            
            _ready = true;
        }
        
        if(_play)
        {  
            HandleMarker();
            HandleCamera();
            HandleAddBlock();
        }

        else if(_statsSaved && Input.GetMouseButton(0))
        {
            _play = true;
            
            ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveLastDistance((int)_distanceTravelled);
            ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveLastKills(_enemiesKilled);
            // the end screen, which saves a run into the records, is skipped
            ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveRecord((int)_distanceTravelled, _enemiesKilled);
            ((FlowManager)FindObjectOfType(typeof(FlowManager))).GoToIntro();
        }
    }
    
    void FixedUpdate()
    {
        if(_play)
        {  
            HandleDistance();
        }
    }
}
