using UnityEngine;

/// <summary>
/// once stops on the last frame; loop wraps back to the first frame.
/// </summary>
public enum AnimatedSpriteMode
{
	once,
	loop
}

/// <summary>
/// Animates a tiled sprite sheet by changing the shown frame over time.
/// </summary>
public class AnimatedSprite : MonoBehaviour
{
	/// <summary>
	/// Number of tiles across and down the sheet; a frame index picks one tile.
	/// </summary>
	int	_tileX;
	int	_tileY;
	int _drawLayer;

	bool _isAnimated;

	GameObject _spritePivot;
	GameObject _sprite;
	
	int _textureIndex;

	float _animStartTime;
	/// <summary>
	/// Elapsed time in the clip, compared with its duration to choose the frame.
	/// </summary>
	float _animTime;
	float _animDuration;
	float _animSpeed;
	int[] _animFrames;
	int _animFrame;
	int _animType;
	
	bool _flipX;
	bool _flipY;

	// Use this for initialization
	void Start ()
	{
	}

	public void SetFrame(int index)
	{
	}	

	public void ResetFrame()
	{
	}

	public void SetFrames(int[] aFrames)
	{
	}
	
	/// <summary>
	/// Flipping mirrors the sprite, so one sheet serves both facing directions.
	/// </summary>
	public void SetFlipX(bool mirror)
	{
	}
	
	public void SetFlipY(bool mirror)
	{
	}

	public void SetAnchor(float x, float y)
	{
	}
	
	public void SetAnchor(Vector2 v)
	{
	}

	public void SetAnimSpeed(float speed)
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// The mode decides whether the clip holds on its last frame or repeats.
	/// </summary>
	public void PlayAnimation(float aDuration, int[] aFrames, AnimatedSpriteMode mode)
	{
	}
}
