using UnityEngine;

/// <summary>
/// Factory for enemies; Awake registers the instance.
/// </summary>
public class EnemiesFactory : RunnerObjectFactory
{
    private static EnemiesFactory _instance;

    void Awake()
    {
        _instance = this;
    }
}
