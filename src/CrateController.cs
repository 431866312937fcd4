/*
 * Crate prop that goes off on the Update after it is set off. Contact with the runner's collider,
 * or a TriggerExplosion message, sets _explosionTriggered, and the next Update calls Explode.
 * Explode hides the crate, plays its effect and, for crates marked _explodes, blasts its
 * surroundings through ExplosionController. Only a runner-contact explosion breaks the combo,
 * _destroyed lets Explode act once per life, and Reset clears the flags for reuse.
 */
using UnityEngine;

public class CrateController : PropController
{
    private GameObject _runner;
    private RunnerController _runnerController;
    public SpecialFX _destructionFX;
    public bool _explodes;
    private bool _explosionTriggered = false;
    private bool _destroyed = false;
    private bool _triggeredByRunnerContact = false;
    
    void Start()
    {
        // Looked up by name; until Start has run, or if no Runner exists, trigger entries and
        // Explode return at once.
        _runner = GameObject.Find("Runner");
        _runnerController = _runner.GetComponent<RunnerController>();
    }
    
    /// <summary>
    /// Clears the explosion state and the runner-contact flag for reuse.
    /// </summary>
    protected override void Reset()
    {
        base.Reset();
        
        _explosionTriggered = false;
        _destroyed = false;    
        _triggeredByRunnerContact = false;
    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (!_runner)
            return;
        
        // Compared by reference to the runner's own collider, so any other collider entering
        // leaves the crate untouched.
        if(other == _runner.collider)
        {
            _triggeredByRunnerContact = true;
            TriggerExplosion();
        }
    }

    public void TriggerExplosion()
    {
        _explosionTriggered = true;
    }
    
    void Update()
    {
        // Until it is set off, its renderer is turned back on each frame.
        if (!_explosionTriggered)
        {
            if (renderer.enabled == false)
            {
                renderer.enabled = true;
            }
            return;
        }
        
        Explode();
    }
    
    public void Explode()
    {
        if (!_runner || _destroyed)
            return;
        
        if (_triggeredByRunnerContact)
        {
            // Ah dropping combo
            ((DramaManager)FindObjectOfType(typeof(DramaManager))).BreakCombo();
            
            if(DevConfig._debugGame)
                print("Breaking combo: explosions");
        }
        
        // Stays hidden from here on, because Update turns the renderer back on only while
        // _explosionTriggered is false, and only Reset clears that.
        renderer.enabled = false;
        
        if(_destructionFX)
            _destructionFX.Trigger();
        
        // an explosive crate blasts what stands around it
        if(_explodes)
            ExplosionController.SpawnExplosion(gameObject, transform.position, 1.5f);
        
        if(DevConfig._debugGame)
            print("KABOOM!!!!");
        
        // Further Explode calls, including the one Update makes every frame after this, now return
        // at once.
        _destroyed = true;
    }
}
