/*
 * Each physics step checks whether this background piece has fallen more than _wrapDistance units
 * behind its parent on x, and if so moves it to _wrapDistance ahead of the parent's position.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
    private const float _wrapDistance = 2000;
    private float _width;
    private float _viewWidth;
    public bool _isFlipped;
    
    void Start()
    {
        _width = renderer.bounds.size.x;
        _viewWidth = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0)).x * -2;
    }

    void FixedUpdate()
    {
        float cameraX = transform.parent.position.x;
        
        // move past camera?
        if(transform.position.x < cameraX - _wrapDistance)
            transform.position = transform.parent.position + new Vector3(_wrapDistance, 0, 0);
    }
}
