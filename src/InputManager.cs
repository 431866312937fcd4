using UnityEngine;

public class InputManager : MonoBehaviour
{
    private const int _maxNumberOfSubscribers = 4;
    
    private bool _wasTouching = false;
    
    private static InputManager _instance;
    private GameObject[] _subscribers;
    
    public void Subscribe(GameObject go)
    {
        for(int i = 0; i < _subscribers.Length; i++)
        {
            if(_subscribers[i] == null) 
            {
                _subscribers[i] = go;
                break;
            }
        }
    }
    
    private void DispatchTouchMessage(string message) 
    {
        foreach (GameObject subscriber in _subscribers)
            if(subscriber)
                subscriber.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
    }
    
    private void OnTouchBegin() 
    {
        DispatchTouchMessage("OnTouchBegin");
    }
    
    private void OnTouchHold(){
        DispatchTouchMessage("OnTouchHold");
    }
    
    private void OnTouchEnd(){
        DispatchTouchMessage("OnTouchEnd");
    }
    
    private void Touching()
    {
        _wasTouching = true;
    }
    
    private void NotTouching()
    {
        _wasTouching = false;
    }
    
    private void HandleIPhoneInput()
    {
#if UNITY_IPHONE || UNITY_ANDROID
        int numberOfTouches = Input.touchCount;
        
        if(numberOfTouches > 0) {
            Touch touch = Input.GetTouch(0);
            
            switch(touch.phase) {
            case TouchPhase.Began:
                OnTouchBegin();
                break;
            case TouchPhase.Stationary:
                OnTouchHold();
                break;
            case TouchPhase.Ended:
                OnTouchEnd();
                break;
            }
        }
#endif
    }
    
    
    private void HandlePCInput () 
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnTouchBegin();
        }
        
        if (Input.GetMouseButton(0))
        {
            OnTouchHold();
        }        
        
        if (Input.GetMouseButtonUp(0))
        {
            OnTouchEnd();
        }
    }
    
    private void HandleJoystickInput()
    {
        if(Input.GetButtonDown("Fire1")) {
           OnTouchBegin();
        }
        if(Input.GetButton("Fire1")) {
           OnTouchHold();
        }
        if(Input.GetButtonUp("Fire1")) {
           OnTouchEnd();
        }
    }
    
    private void Update()
    {   
        HandlePCInput();
        HandleIPhoneInput();
        HandleJoystickInput();
        
        bool isTouching = Input.GetMouseButton(0);
        if(isTouching)
            Touching();
        else
            NotTouching();     
    }

    #region unity_boilerplate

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
        
        // create subscriber array
        _subscribers = new GameObject[_maxNumberOfSubscribers];
        
        // initialize array
        for (int i = 0; i < _maxNumberOfSubscribers; i++) 
        {
           _subscribers [i] = null;
        }      
    }
    
    #endregion
}
