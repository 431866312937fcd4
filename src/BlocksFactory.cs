using UnityEngine;

/// <summary>
/// Factory for blocks; Awake is empty.
/// </summary>
public class BlocksFactory : RunnerObjectFactory
{
    private static BlocksFactory _instance;

    void Awake()
    {
        _instance = this;
    }
}
