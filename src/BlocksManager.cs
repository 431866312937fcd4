using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Despawns blocks once they are 40 units behind the hero on x.
/// </summary>
public class BlocksManager : RunnerObjectManager
{
    private static BlocksManager _instance;
    
    private PriorityQueue _blocksQueue;
    
    void Awake()
    {
        _instance = this;
        _blocksQueue = new PriorityQueue(64, DistanceHolder.IsBefore);
    }
    
    public override void NotifySpawn(RunnerObjectInstance instance)
    {
        _blocksQueue.Push(new DistanceHolder(instance._transform.gameObject, instance._transform.position.x));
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
        // Uses the far edge, max.x, so a block goes only when it is fully past the limit behind the hero.
        if(b.max.x < GameObject.Find("Runner").transform.position.x - distanceFromCharacter)
        {
            // dispose of queued up element
            ((DistanceHolder)_blocksQueue.Pop()).go.transform.GetComponent<BlockController>().Freeze();
        }
    }
}
