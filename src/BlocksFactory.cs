using UnityEngine;

/// <summary>
/// Factory for blocks; Awake registers the instance.
/// </summary>
public class BlocksFactory : RunnerObjectFactory
{
    private static BlocksFactory _instance;

    void Awake()
    {
        _instance = this;
    }
}
