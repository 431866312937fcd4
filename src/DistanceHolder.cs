using UnityEngine;

/// <summary>
/// A spawned object with the distance it was placed at, kept in the managers' queues.
/// </summary>
public class DistanceHolder
{
    public GameObject go;
    public float distance;
    
    public DistanceHolder(GameObject go, float distance)
    {
        this.go = go;
        this.distance = distance;
    }
    
    public static bool IsBefore(object o1, object o2)
    {
        return ((DistanceHolder)o1).distance < ((DistanceHolder)o2).distance;
    }
}
