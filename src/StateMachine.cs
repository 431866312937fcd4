using UnityEngine;


[AddComponentMenu("Scripts/StateMachine/StateMachine")]
public class StateMachine : MonoBehaviour 
{
	State _lastState;
	State _currentState;
	State _nextState;
	bool _paused;
	
	public void Pause()
	{
	}
	
	public void Resume()
	{
	}
	
	/// <summary>
	/// States are looked up by type name, so renaming a state class breaks calls that use the old
	/// name.
	/// </summary>
	public void ChangeState(string type)
	{
	}

	void FixedUpdate()
	{
	}
}
