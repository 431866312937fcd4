/*
 * Prop type among runner objects, extended by crates and fireworks; it adds only an empty
 * FixedUpdate to RunnerObjectController.
 */
using UnityEngine;

public class PropController : RunnerObjectController
{   
    void FixedUpdate()
    {
       
    }
}
