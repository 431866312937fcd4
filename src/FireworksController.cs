/*
 * Firework prop that rests under gravity until StartLaunch turns gravity off and lights its
 * reactor. From then on, each physics step moves it along its own -x at 30 units a second. Runner
 * contact breaks the combo and arms _mustExplode, as does a TriggerExplosion message. A launched
 * rocket that is armed explodes on its next step: it stops its particles, plays its effect, shakes
 * the camera, and pushes and sets off what lies within 50 units. Reset puts the rigidbody,
 * particles, gravity and _launched back for reuse.
 */
using UnityEngine;

public class FireworksController : PropController
{
    private GameObject _runner;
    private RunnerController _runnerController;
    private bool _launched = false;
    private bool _mustExplode = false;
    
    private Transform _pivot;
    private Transform _flame;
    private Transform _smoke;
    
    void Awake()
    {
        // Found in Awake so Reset and Explode can use the pivot; ActivateReactor and StopParticles
        // still look its children up again by name each call.
        _pivot = transform.Find("Fireworks_Pivot");
        _smoke = _pivot.transform.Find("Fireworks_Smoke");
        _flame = _pivot.transform.Find("Fireworks_Flame");
    }
    
    void Start()
    {
        _runner = GameObject.Find("Runner");
        _runnerController = _runner.GetComponent<RunnerController>();
    }

    protected override void Reset()
    {
        base.Reset();

        // recycling effects

        ActivateReactor(false);

        GetComponent<SpecialFX>().ResetPooling();

        // restoring positions
        GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
        GetComponent<Rigidbody>().rotation = Quaternion.identity;
        
        // undoing the launch and the blast, so the rocket rests until launched again
        _launched = false;
        // Gravity returns with the reset, so a reused rocket falls and rests until StartLaunch
        // turns it off again.
        GetComponent<Rigidbody>().useGravity = true;
        _pivot.Find("Fireworks_Energy").collider.enabled = true;
        _pivot.Find("Fireworks_Energy").transform.GetComponent<ParticleSystem>().Play();
    }

    private void ActivateReactor(bool activate)
    {
        // Turns emission only on or off, so particles already emitted live out their time;
        // StopParticles stops the energy system outright and disables its collider.
        _pivot.Find("Fireworks_Energy").transform.GetComponent<ParticleSystem>().enableEmission = activate;
        _pivot.Find("Fireworks_Smoke").transform.GetComponent<ParticleSystem>().enableEmission = activate;
        _pivot.Find("Fireworks_Flame").transform.GetComponent<ParticleSystem>().enableEmission = activate;
    }

    private void StopParticles()
    {
        _pivot.Find("Fireworks_Energy").collider.enabled = false;
        _pivot.Find("Fireworks_Energy").transform.GetComponent<ParticleSystem>().Stop();
    }

    private void Explode()
    {
        if (!_runner)
            return;

        ActivateReactor(false);
        StopParticles();

        // play explosion fx
        GetComponent<SpecialFX>().Trigger();
        
        if(DevConfig._debugGame)
            print("Fireworks just exploded");

        // shake camera
        ((DramaManager)FindObjectOfType(typeof(DramaManager))).ShakeCamera(0.3f);

        foreach (Collider col in Physics.OverlapSphere(transform.localPosition, 50))
        {
            // Every collider within 50 units except the runner's CharacterController is handled:
            // one with a rigidbody gets an explosion force of 50 with an upward modifier of 10,
            // and an object named exactly Enemy is sent TriggerExplosion.
            if(col != _runner.GetComponent<CharacterController>()) 
            {
                if(col.rigidbody)
                {
                    col.rigidbody.AddExplosionForce(50,
                        transform.localPosition,
                        50,
                        10);
                }
                
                
                if(col.gameObject.name == "Enemy")
                {
                    col.SendMessageUpwards ("TriggerExplosion");
                }
            }
        }
    }
    
    private void OnTriggerEnter(Collider other)
    {
        // While armed, further runner contacts are ignored, so the combo breaks once per rocket
        // until it has exploded.
        if (!_runner || _mustExplode)
            return;
        
        if(other == _runner.GetComponent<CharacterController>())
        {
            if(DevConfig._debugGame)
                print("Breaking combo: fireworks");
            
            ((DramaManager)FindObjectOfType(typeof(DramaManager))).BreakCombo();
            
            _mustExplode = true;
        }
    }
    
    public void TriggerExplosion()
    {
        _mustExplode = true;
    }
    
    public void StartLaunch()
    {
        _launched = true;
        GetComponent<Rigidbody>().useGravity = false;
        
        ActivateReactor(true);
    }
    
    void FixedUpdate()
    {
        if(_launched)
        {
            // An armed rocket that is not launched keeps the flag and waits; it is cleared only
            // after Explode runs here.
            if(_mustExplode)
            {
                Explode();
                _mustExplode = false;
            }
            
            // Translate works in local space by default, so the rocket flies along its own -x; at
            // a 0.02 s step it moves 0.6 units.
            transform.Translate(new Vector3(-1,0,0) * Time.deltaTime * 30); 
        }
    }
}
