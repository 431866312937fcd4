using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerState")]
public class RunnerState : State 
{
	RunnerController _runner;
}
