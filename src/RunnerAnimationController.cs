/*
 * Maps each RunnerAnimation to a list of tiles on the runner's sheet and to a default duration,
 * and hands both to the AnimatedSprite on the Runner_Sprite child. The one-argument PlayAnimation
 * chooses the duration, and the two-argument one chooses the tiles and whether they loop. Each
 * attack alternates between sword and jump kick, and the choice is reported to RunnerController.
 */
using UnityEngine;

public class RunnerAnimationController : MonoBehaviour 
{
	StateMachine _sm;
	RunnerController _runnerController;
	AnimatedSprite _sprite;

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
	
	/// <summary>
	/// True makes the first attack a sword swing.
	/// </summary>
	bool _swordNext = true;

	/// <summary>
	/// The sheet is 8 tiles across: each clip takes its row, or part of it.
	/// </summary>
	void Awake()
	{
		_sm = GetComponent<StateMachine>();
		_runnerController = GetComponent<RunnerController>();
		_sprite = transform.Find("Runner_Sprite").GetComponent<AnimatedSprite>();
		
		walkAnimationFrames = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
		runAnimationFrames = new int[] { 8, 9, 10, 11, 12, 13, 14, 15 };
		// The third row holds three short clips: jump uses tiles 16 to 18, fall uses 19 to 20 and
		// land uses 21 to 22.
		jumpAnimationFrames = new int[] { 16, 17, 18 };
		fallAnimationFrames = new int[] { 19, 20 };
		landAnimationFrames = new int[] { 21, 22 };
		hurtAnimationFrames = new int[] { 24, 25, 26, 27 };
		reboundAnimationFrames = new int[] { 28, 29, 30, 31 };
		jumpKickAnimationFrames = new int[] { 32, 33, 34, 35 };
		punchAnimationFrames = new int[] { 36, 37 };
		punch2AnimationFrames = new int[] { 38, 39 };
		uppercutAnimationFrames = new int[] { 40, 41, 42 };
		kickDownAnimationFrames = new int[] { 43, 44 };
		reverseKickAnimationFrames = new int[] { 45, 46, 47 };
		swordAnimationFrames = new int[] { 48, 49, 50, 51, 52 };
		// The story kick starts the eighth row at tile 56, skipping 53 to 55 after the sword clip.
		storyKickAnimationFrames = new int[] { 56, 57, 58, 59 };
	}

	public void PlayAnimation(RunnerAnimation anim)
	{
		switch(anim)
		{
		case RunnerAnimation.run:
		case RunnerAnimation.storyRun:
			// Eight tiles in 0.4 s show each tile for 0.05 s.
			PlayAnimation(anim, 0.4f);
			break;
		case RunnerAnimation.land:
			PlayAnimation(anim, 0.1f);
			break;
		case RunnerAnimation.storyKick:
		case RunnerAnimation.hurt:
			PlayAnimation(anim, 0.5f);
			break;
		// The 0.3 s default applies to jump, fall, rebound and attack.
		default:
			PlayAnimation(anim, 0.3f);
			break;
		}
	}

	public void PlayAnimation(RunnerAnimation anim, float time)
	{
		switch(anim)
		{
		case RunnerAnimation.run:
			_sprite.PlayAnimation(time, runAnimationFrames, AnimatedSpriteMode.loop);
			break;
		case RunnerAnimation.storyRun:
			_sprite.PlayAnimation(time, walkAnimationFrames, AnimatedSpriteMode.loop);
			break;
		case RunnerAnimation.jump:
			_sprite.PlayAnimation(time, jumpAnimationFrames, AnimatedSpriteMode.once);
			break;
		case RunnerAnimation.fall:
			// Fall loops its two tiles for however long the fall lasts, and the once-mode clips
			// hold their last tile.
			_sprite.PlayAnimation(time, fallAnimationFrames, AnimatedSpriteMode.loop);
			break;
		case RunnerAnimation.land:
			_sprite.PlayAnimation(time, landAnimationFrames, AnimatedSpriteMode.once);
			break;
		case RunnerAnimation.hurt:
			_sprite.PlayAnimation(time, hurtAnimationFrames, AnimatedSpriteMode.once);
			break;
		case RunnerAnimation.rebound:
			_sprite.PlayAnimation(time, reboundAnimationFrames, AnimatedSpriteMode.once);
			break;
		case RunnerAnimation.attack:
			// sword and kick take turns
			_sprite.PlayAnimation(time, _swordNext ? swordAnimationFrames : jumpKickAnimationFrames, AnimatedSpriteMode.once);
			// The controller is told which clip played before the flag flips for the next attack.
			_runnerController.SetLastAttackAnimationWasSword(_swordNext);
			_swordNext = !_swordNext;
			break;
		case RunnerAnimation.storyKick:
			_sprite.PlayAnimation(time, storyKickAnimationFrames, AnimatedSpriteMode.once);
			break;
		}
	}
}
