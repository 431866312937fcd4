using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Despawns blocks once they are 40 units behind on z.
/// </summary>
public class BlocksManager : RunnerObjectManager
{
    private static BlocksManager _instance;
    
    private PriorityQueue _blocksQueue;
    
    void Awake()
    {

    }

    void FixedUpdate()
    {
        CleanupBlocksQueue();
    }
    
    /// <summary>
    /// At most one block is removed per physics step, and only the front of the queue is checked.
    /// </summary>
    private void CleanupBlocksQueue()
    {
        if (_blocksQueue.Count == 0)
            return;
        
        float distanceFromCharacter = 40;
        Bounds b = ((DistanceHolder)_blocksQueue.Peek()).go.transform.GetComponent<BlockController>().GetBounds();
        // Uses the far edge, max.z, so a block goes only when it is fully past the limit.
        if(b.max.z < -distanceFromCharacter)
        {
            // dispose of queued up element
            ((DistanceHolder)_blocksQueue.Pop()).go.transform.GetComponent<BlockController>().Despawn();
        }
    }
}
