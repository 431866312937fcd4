/*
 * Enemy that loops a stand animation, plays an attack when the player holds a press while the
 * runner's target state is forward, and plays a receive animation when TriggerExplosion kills it.
 * The death is scored on the next physics step, just once through _hasHit. A kill while the
 * runner's dualJump is set and currentJump is at least 1 keeps the combo, and currentJump of 2
 * also unlocks an achievement; any other kill breaks the combo first. Either way DramaManager
 * counts the kill, so a combo-breaking kill starts the next combo at 1, and OpenFeintManager
 * records this enemy's _id.
 */
using UnityEngine;

public class EnemyController : RunnerObjectController
{
    private GameObject _runner;
    private RunnerController _runnerController;
    private bool _isDead = false;
    private bool _hasAttacked = false;
    private bool _hasHit = false;
    public string _animNameStand;
    public string _animNameAttack;
    public string _animNameReceive;
    
    public int _id;
    
    void Start()
    {
        _runner = GameObject.Find("Runner");
        _runnerController = _runner.GetComponent<RunnerController>();
        
        // Set once here; FixedUpdate later switches the stand clip to Once when an attack is
        // dropped and back to Loop on the next attack.
        animation[_animNameStand].wrapMode = WrapMode.Loop;
        animation[_animNameAttack].wrapMode = WrapMode.Once;
        animation[_animNameReceive].wrapMode = WrapMode.Once;
    }
    
    protected override void Reset()
    {
        base.Reset();
        
        _isDead = false;
        _hasAttacked = false;
        _hasHit = false;
        // alive again, so it can be attacked
        GetComponent<LetterController>().enabled = true;
    }
    
    void FixedUpdate()
    {
        if(transform.Find("Explosion"))
            transform.Find("Explosion").localPosition = new Vector3(0, 1.8f, 0);
        
        if(!_runner)
            return;

        if    (_isDead)
        {   
            if(!_hasHit)
            {   
                if(DevConfig._debugGame)
                    print("Enemy just disintegrated to the right: " + _runnerController.dualJump);
                
                if(_runnerController.dualJump && _runnerController.currentJump >= 1)
                {   
                    if(_runnerController.currentJump == 2)
                    {   
                        if(DevConfig._debugGame)
                            print("Player made a double jump to kill this enemy");
                        
                        ((OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager))).UnlockAchievement(OpenFeintManager._ach_id_BACK_ATTACK);
                    }
                }
                else {

                    if(DevConfig._debugGame)
                        print("Breaking combo: missed dual jump");
                    
                    ((DramaManager)FindObjectOfType(typeof(DramaManager))).BreakCombo();
                }
                
                ((DramaManager)FindObjectOfType(typeof(DramaManager))).RegisterEnemyKill();
                
                // AH
                ((OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager))).NotifyEnemyIdDeath(_id);
                ((OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager))).CheckEnemyIdDeath();
            }
            
            // Set after the scoring block, so a death is counted only on the first step after it;
            // Reset clears it for a reused enemy.
            _hasHit = true;
        }

        else
        {   
            if(!_isDead)         
            {
                // Holding the press while the runner heads forward starts the attack once;
                // _hasAttacked keeps it from restarting on every step.
                if (Input.GetMouseButton(0) && _runnerController._targetState == RunnerController.RunnerState.forward)
                {
                    if(!_hasAttacked)
                    {
                        animation[_animNameStand].wrapMode = WrapMode.Loop;
                        SendMessage("OnLeantween", null, SendMessageOptions.DontRequireReceiver);
                        animation.CrossFade(_animNameAttack);
                        _hasAttacked = true;
                    }
                }
                else if(_hasAttacked)
                {
                    // Releasing the press after an attack, or the runner leaving the forward
                    // state, ends it; switching the stand clip to Once makes this branch run a
                    // single time, so the combo breaks once per dropped attack.
                    if(animation[_animNameStand].wrapMode != WrapMode.Once) {
                        animation[_animNameStand].wrapMode = WrapMode.Once;
                        animation.CrossFade(_animNameStand);

                        if(DevConfig._debugGame)
                            print("Breaking combo: didn't get hit");
                        
                        ((DramaManager)FindObjectOfType(typeof(DramaManager))).BreakCombo();
                    }
                }
            }
        }
    }
    
    public void TriggerExplosion()
    {
        // FixedUpdate scores the kill on its next step; the LetterController turned off below
        // stays off until Reset.
        _isDead = true;

        SendMessage("OnDeath", null, SendMessageOptions.DontRequireReceiver);
        animation.CrossFade(_animNameReceive);
        
        GetComponent<LetterController>().enabled = false;
    }
    private void Die()
    {
    }
    
    private void OnTriggerEnter(Collider other)
    {   
        if (!_runner)
            return;
        
        // The touch breaks the combo only; it neither kills the enemy nor changes any of its
        // flags.
        if(other == _runner.collider)
        {
            if(DevConfig._debugGame)
                print("Breaking combo: ouch");
            ((DramaManager)FindObjectOfType(typeof(DramaManager))).BreakCombo();
        }
    }
}
