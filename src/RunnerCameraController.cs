/*
 * Follows a target set through SetTarget after all Update calls, keeping it inside a dead zone
 * along x and z; y is left alone. The zone reaches a fifth of the configured orthographic size on
 * each side. Shake sets an intensity, and for 0.3 seconds afterwards sine offsets on all three
 * axes are added each frame. Each offset is taken back off at the start of the next frame, before
 * the follow step.
 */
using UnityEngine;

public class RunnerCameraController : MonoBehaviour
{
    private float _configOrthographicSize;
    
    private GameObject _target = null;
    private float _shake = 0;
    private float _timeStartShake = 0;
    private Vector3 _shakeOffset = Vector3.zero;
    
    public void SetTarget(GameObject target)
    {
        _target = target;
    }
    
    void Start()
    {
        _configOrthographicSize = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigOrthographicSize();
    }

    void LateUpdate()
    {
        if (_target)
        {
            // the last frame's shake is taken off, so shakes leave the camera where it was
            transform.position -= _shakeOffset;
            _shakeOffset = Vector3.zero;
            
            // get position offset
            Vector3 offset = transform.position - _target.transform.position;
            // Example: an orthographic size of 5 gives a dead zone of 1; a camera 1.5 units ahead
            // of the target on x is pulled back by 0.5.
            float distanceToAIM = _configOrthographicSize * (1.0f/5.0f);
            
            // move as needed to keep AIM in sight 
            if(offset.x > distanceToAIM)
                transform.position -= new Vector3(offset.x - distanceToAIM, 0, 0);
            
            if(offset.x < -distanceToAIM)
                transform.position -= new Vector3(offset.x + distanceToAIM, 0, 0);
            
            if(offset.z > distanceToAIM)
                transform.position -= new Vector3(0, 0, offset.z - distanceToAIM);
            
            if(offset.z < -distanceToAIM)
                transform.position -= new Vector3(0, 0, offset.z + distanceToAIM);
            
            // handle camera shake
            if (Time.time < _timeStartShake + 0.3f)
            {
                // A different frequency per axis keeps the shake off a straight line; on no axis
                // does the offset exceed _shake.
                _shakeOffset = new Vector3( 
                    Mathf.Sin(Time.time * 50f) * _shake, 
                    Mathf.Sin(Time.time * 40f) * _shake, 
                    Mathf.Sin(Time.time * 60f) * _shake
                );
                transform.position += _shakeOffset;
            }
        }
    }
    
    // shake camera
    public void Shake(float intensity)
    {
        _shake = intensity;
        _timeStartShake = Time.time;
    }

}
