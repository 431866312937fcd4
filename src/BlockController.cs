/*
 * Block type among runner objects; it adds only an empty FixedUpdate to RunnerObjectController.
 */
using UnityEngine;

public class BlockController : RunnerObjectController
{
    void FixedUpdate()
    {

    }

}
