/*
 * Passes trigger entries on a child to its parent's OnTriggerEnter.
 */
using UnityEngine;

public class SendCollisionUpward : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        transform.parent.SendMessage("OnTriggerEnter", other);
    }

}
