using UnityEngine;

/// <summary>
/// A one-shot effect on a pooled object, played through SpecialFXManager at the object's position.
/// </summary>
public class SpecialFX : MonoBehaviour
{
    public SpecialFXType _type;
    private bool _triggered = false;
    
    public void Trigger()
    {
        // Once per use of the pooled object.
        if(_triggered)
            return;
        _triggered = true;
        
        ((SpecialFXManager)FindObjectOfType(typeof(SpecialFXManager))).SpawnSpecialFX(_type, transform.position);
    }
    
    public void ResetPooling()
    {
        _triggered = false;
    }
}
