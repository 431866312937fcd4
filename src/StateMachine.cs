/*
 * Runs one State component at a time, looked up by type name on the same object. Unless paused,
 * FixedUpdate runs the current state's OnExecute and applies a change asked for during it
 * afterward, calling OnExit and then OnEnter. Outside execution, such as in Start, a change
 * happens at once.
 */
using UnityEngine;


[AddComponentMenu("Scripts/StateMachine/StateMachine")]
public class StateMachine : MonoBehaviour 
{
	State _lastState;
	State _currentState;
	State _nextState;
	bool _paused;
	bool _executing;
	
	public void Pause()
	{
		_paused = true;
	}
	
	public void Resume()
	{
		_paused = false;
	}
	
	public State GetCurrentState()
	{
		return _currentState;
	}
	
	public void ChangeState(string type)
	{
		State state = (State)GetComponent(type);
		
		// while a state executes, the first transition it takes wins and happens once it is done
		if(_executing)
		{
			if(!_nextState)
				_nextState = state;
			return;
		}
		
		if(_currentState)
			_currentState.OnExit();
		
		_lastState = _currentState;
		_currentState = state;
		_currentState.OnEnter();
	}

	void FixedUpdate()
	{
		if(_paused || !_currentState)
			return;
		
		_executing = true;
		_currentState.OnExecute();
		_executing = false;
		
		if(_nextState)
		{
			State next = _nextState;
			_nextState = null;
			// Runs with _executing false, so the change happens now, and a change asked for inside
			// OnEnter also applies at once.
			ChangeState(next.GetType().Name);
		}
	}
}
