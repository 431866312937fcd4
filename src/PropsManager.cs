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
		_instance = this;
	}

	/// <summary>
	/// Half the time a prop stands at a random point between left and right.
	/// </summary>
	public void AddRandomProps (Vector3 left, Vector3 right)
	{
		if(Random.value < 0.5f)
			return;
		
		Vector3 position = Vector3.Lerp(left, right, Random.value);
		AddProp(position, Random.Range(0, ((PropsFactory)GetComponent(typeof(PropsFactory)))._prefabs.Length));
	}

	/// <summary>
	/// The prop index is an int, so the caller must keep it within the factory's template range.
	/// </summary>
	public void AddProp(Vector3 position, int prop)
	{
		RunnerObjectInstance instance = ((PropsFactory)GetComponent(typeof(PropsFactory))).Spawn(prop, position);
		
		// rockets take off as they appear
		if(instance != null)
			instance._transform.SendMessage("StartLaunch", null, SendMessageOptions.DontRequireReceiver);
	}
}
