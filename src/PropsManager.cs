using UnityEngine;

/// <summary>
/// Manager for props; spawn and freeze notifications come from RunnerObjectManager.
/// </summary>
public class PropsManager : RunnerObjectManager
{
	static PropsManager _instance;

	public PropsManager ()
	{
	}

	private void Awake()
	{

	}

	public void AddRandomProps (Vector3 left, Vector3 right)
	{
	}

	/// <summary>
	/// The prop index is an int, so the caller must keep it within the factory's template range.
	/// </summary>
	public void AddProp(Vector3 position, int prop)
	{
	}
}
