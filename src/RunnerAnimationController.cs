using UnityEngine;

/// <summary>
/// Maps each RunnerAnimation value to the frame indices shown by the AnimatedSprite.
/// </summary>
public class RunnerAnimationController : MonoBehaviour 
{
	StateMachine _sm;
	RunnerController _runnerController;
	AnimatedSprite _sprite;

	/// <summary>
	/// Each array lists sprite-sheet frame indices in playback order.
	/// </summary>
	int[] walkAnimationFrames;
	int[] runAnimationFrames;
	int[] jumpAnimationFrames;
	int[] fallAnimationFrames;
	int[] landAnimationFrames;
	int[] hurtAnimationFrames;
	int[] reboundAnimationFrames;	
	int[] jumpKickAnimationFrames;	
	int[] punchAnimationFrames;
	int[] punch2AnimationFrames;
	int[] uppercutAnimationFrames;
	int[] kickDownAnimationFrames;
	int[] reverseKickAnimationFrames;	
	int[] swordAnimationFrames;
	int[] storyKickAnimationFrames;

	void Awake()
	{
	}

	public void PlayAnimation(RunnerAnimation anim)
	{
	}

	/// <summary>
	/// The time argument is the duration to pass on to the sprite for this clip.
	/// </summary>
	public void PlayAnimation(RunnerAnimation anim, float time)
	{
	}
}
