using UnityEngine;

/// <summary>
/// Has no behaviour; SpawnExplosion is empty.
/// </summary>
public class ExplosionController : MonoBehaviour
{
    public ExplosionController()
    {
        
    }
    
    #region METHODS

    public static void SpawnExplosion(GameObject exploder, Vector3 position, float radius)
    {
    }
    #endregion
}
