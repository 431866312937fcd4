using UnityEngine;

public partial class EnemiesManager
{
    // ids count from 0 each run, as OpenFeintManager's death flags do
    private int _nextEnemyId = 0;
    
    /// <summary>
    /// Places the group on the lane from position onwards, each enemy at least half a unit from the
    /// next within spacing tenths of a unit; the types count from 1.
    /// </summary>
    public void AddEnemy(Vector3 position, float[] enemyTypes, int spacing)
    {
        float[] offsets = new float[enemyTypes.Length];
        for(int i = 0; i < offsets.Length; i++)
            offsets[i] = Random.Range(0, spacing * 0.1f);
        PCGHelper.SparsifyOffsets(offsets, 0.5f, 0, spacing * 0.1f);
        
        for(int i = 0; i < enemyTypes.Length; i++)
        {
            RunnerObjectInstance instance = ((EnemiesFactory)GetComponent(typeof(EnemiesFactory))).Spawn((int)enemyTypes[i] - 1, position + new Vector3(offsets[i], 0, 0));
            if(instance != null)
                instance._transform.GetComponent<EnemyController>()._id = _nextEnemyId++;
        }
    }
}
