using UnityEngine;

/// <summary>
/// Factory for props; all pooling behaviour is inherited from RunnerObjectFactory.
/// </summary>
public class PropsFactory : RunnerObjectFactory
{
	static PropsFactory _instance;

	// Use this for initialization
	public PropsFactory ()
	{
	}

	private void Awake()
	{
		_instance = this;
	}

}
