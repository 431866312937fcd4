using UnityEngine;

/// <summary>
/// Blasts what lies around an explosion.
/// </summary>
public class ExplosionController : MonoBehaviour
{
    public ExplosionController()
    {
        
    }
    
    #region METHODS

    /// <summary>
    /// Everything but the exploder within the radius is blasted: the hero is thrown, enemies,
    /// crates and fireworks go off.
    /// </summary>
    public static void SpawnExplosion(GameObject exploder, Vector3 position, float radius)
    {
        foreach (Collider col in Physics.OverlapSphere(position, radius))
        {
            if(col.gameObject == exploder)
                continue;
            
            if(col.GetComponent<RunnerController>())
                col.GetComponent<RunnerController>().OnExplosion();
            else
                col.gameObject.SendMessageUpwards("TriggerExplosion", null, SendMessageOptions.DontRequireReceiver);
        }
        
        ((SpecialFXManager)FindObjectOfType(typeof(SpecialFXManager))).SpawnSpecialFX(SpecialFXType.barrelExplosion, position);
    }
    #endregion
}
