/*
 * Tracks spawned enemies in a priority queue of DistanceHolder entries keyed on their spawn x and
 * ordered by DistanceHolder.IsBefore. Each physics step freezes at most the head of that queue,
 * once its bounds end more than 40 units behind the runner. AddRandomEnemies picks a list of enemy
 * types and a single point between two corners, then hands both to AddEnemy.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class EnemiesManager : RunnerObjectManager
{
    private static EnemiesManager _instance;
    
    private PriorityQueue _enemyQueue;

    void Awake()
    {
        _instance = this;
        _enemyQueue = new PriorityQueue(64, DistanceHolder.IsBefore);
    }
    
    public override void NotifySpawn(RunnerObjectInstance instance)
    {
        _enemyQueue.Push(new DistanceHolder(instance._transform.gameObject, instance._transform.position.x));
    }

    void FixedUpdate()
    {
        CleanupEnemyQueue();
    }
    
    public void AddRandomEnemies(Vector3 left, Vector3 right, int numberOfEnemies)
    {
        // At least one slot even when numberOfEnemies is 0 or less, so the first type can always
        // be written; for 3 enemies the array has 3 slots.
        float[] enemyTypes = new float[Mathf.Max(1, numberOfEnemies)];
        // Integer Range leaves out its upper bound, so the first type is 1 or 2.
        enemyTypes[0] = UnityEngine.Random.Range(1,3);
        
        // Add remaining enemies
        for(int i = 1; i < numberOfEnemies; i++)
        {
            float diceRoll = UnityEngine.Random.value;
            
            if(diceRoll < 0.2f)
            {
                // Integer Range(-3,3) yields -3 to 2; every value up to 0 becomes 2, so this
                // branch gives 1 in one case of six and 2 in the other five.
                enemyTypes[i] = UnityEngine.Random.Range(-3,3);
                if(enemyTypes[i] <= 0)
                    enemyTypes[i] = 2;
            }
            else 
                enemyTypes[i] = UnityEngine.Random.Range(1,3);
        }
        
        // One random point on the lane between left and right.
        Vector3 randomPointInLane = new Vector3(UnityEngine.Random.Range(left.x, right.x), UnityEngine.Random.Range(left.y, right.y), UnityEngine.Random.Range(left.z, right.z));
        AddEnemy(randomPointInLane, enemyTypes, 10);     
    }
    
    private void CleanupEnemyQueue()
    {
        if (_enemyQueue.Count == 0)
            return;
        
        float distanceFromCharacter = 40;
        // Only the head is looked at, so later enemies wait until the head has been frozen and
        // popped.
        Bounds b = ((DistanceHolder)_enemyQueue.Peek()).go.transform.GetComponent<EnemyController>().GetBounds();
        // Example: with the runner at x = 100 the limit is 60; an enemy whose bounds end at 59.5
        // is frozen, and one ending at 60 stays.
        if(b.max.x < GameObject.Find("Runner").transform.position.x - distanceFromCharacter)
        {
            // dispose of queued up element
            ((DistanceHolder)_enemyQueue.Pop()).go.transform.GetComponent<EnemyController>().Freeze();
        }
    }
}
