using UnityEngine;
using System.Collections;

public class LocalizedAssetsObserver : MonoBehaviour
{
    private static LocalizedAssetsObserver _instance;
    
    private ArrayList _observers;
    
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
