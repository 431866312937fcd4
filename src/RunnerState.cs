using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerState")]
public class RunnerState : State 
{
	protected RunnerController _runner;
	
	protected override void Awake()
	{
		base.Awake();
		_runner = GetComponent<RunnerController>();
	}
	
	/// <summary>
	/// Below this height the hero has fallen out of the level.
	/// </summary>
	protected bool HasFallenOut()
	{
		return transform.position.y < -4;
	}
}
