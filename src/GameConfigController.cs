/*
 * Holds a run's tuning numbers as public fields, each with a getter that only returns its field,
 * so a value changed on the component shows at the next call.
 */
using UnityEngine;

/// <summary>
/// Tuning values of a run, set on the "GameConfig" object.
/// </summary>
public class GameConfigController : MonoBehaviour
{
    /// <summary>
    /// These defaults are the values in use when nothing assigns the fields, and
    /// Scenes.BuildRunning adds this component without setting any of them.
    /// </summary>
    public float _baseRunSpeed = 8f;
    public float _maxRunSpeed = 16f;
    public float _distanceToFullSpeed = 3000f;
    public float _orthographicSize = 5f;
    public float _attackSpeedup = 2f;
    public float _timeRebound = 0.6f;
    public float _landingDistance = 12f;
    
    public float GetConfigBaseRunSpeed()
    {
        return _baseRunSpeed;
    }
    
    public float GetConfigMaxRunSpeed()
    {
        return _maxRunSpeed;
    }
    
    public float GetConfigDistanceToFullSpeed()
    {
        return _distanceToFullSpeed;
    }
    
    public float GetConfigOrthographicSize()
    {
        return _orthographicSize;
    }
    
    public float GetConfigAttackSpeedup()
    {
        return _attackSpeedup;
    }
    
    public float GetConfigTimeRebound()
    {
        return _timeRebound;
    }
    
    public float GetConfigLandingDistance()
    {
        return _landingDistance;
    }
}
