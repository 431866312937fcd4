using UnityEngine;
using System.Collections;

public class LocalizedAssetsObserver : MonoBehaviour
{
    private static LocalizedAssetsObserver _instance;
    
    private ArrayList _observers;
    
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
        _observers = new ArrayList();
    }
    
    /// <summary>
    /// Registers the asset and loads it at once; registering twice means it reloads twice.
    /// </summary>
    public void AddLocalizedAsset(LocalizedAsset a)
    {
        _observers.Add(a);
        a.LoadAssets();
    }
    
    public void ReloadAllAssets()
    {
        foreach(LocalizedAsset a in _observers)
        {
            a.LoadAssets();
        }
    }
}
