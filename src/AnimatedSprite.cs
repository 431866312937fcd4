/*
 * Shows one tile of an 8 by 8 sprite sheet by scaling and offsetting the material's texture, and
 * steps through a list of tiles over time. PlayAnimation stores the duration and mode, then resets
 * the clock through SetFrames and ResetFrame. Update turns the elapsed time, scaled by the speed,
 * into a position in the list and sets a tile only when it changes. The flips redraw the current
 * tile with a negative scale, and SetAnchor shifts the sprite against its parent pivot, using the
 * draw layer as depth.
 */
using UnityEngine;

public enum AnimatedSpriteMode
{
	once,
	loop
}

public class AnimatedSprite : MonoBehaviour
{
	int	_tileX;
	int	_tileY;
	int _drawLayer;

	bool _isAnimated;

	GameObject _spritePivot;
	GameObject _sprite;
	
	int _textureIndex;

	float _animStartTime;
	float _animTime;
	float _animDuration;
	float _animSpeed;
	int[] _animFrames;
	int _animFrame;
	int _animType;
	
	bool _flipX;
	bool _flipY;

	void Awake ()
	{
		_tileX = 8;
		_tileY = 8;
		_sprite = gameObject;
		// With no parent, the sprite serves as its own pivot.
		_spritePivot = transform.parent ? transform.parent.gameObject : gameObject;
		_animSpeed = 1;
	}

	// Use this for initialization
	void Start ()
	{
		SetFrame(_textureIndex);
	}

	/// <summary>
	/// Shows one tile of the sheet: tiles count from the top left, row by row.
	/// </summary>
	public void SetFrame(int index)
	{
		_textureIndex = index;
		float width = 1f / _tileX;
		float height = 1f / _tileY;
		float x = (index % _tileX) * width;
		// Rows count down from the top of the texture. Index 10 with 8 tiles across gives column 2
		// and row 1, so x = 0.25 and y = 1 - 2/8 = 0.75.
		float y = 1 - (index / _tileX + 1) * height;
		
		// A negative scale mirrors the tile, so the next line moves the offset to the tile's far
		// edge to keep sampling the same tile.
		renderer.material.mainTextureScale = new Vector2(_flipX ? -width : width, _flipY ? -height : height);
		renderer.material.mainTextureOffset = new Vector2(_flipX ? x + width : x, _flipY ? y + height : y);
	}	

	public void ResetFrame()
	{
		_animStartTime = Time.time;
		_animFrame = 0;
		if(_animFrames != null && _animFrames.Length > 0)
			SetFrame(_animFrames[0]);
	}

	public void SetFrames(int[] aFrames)
	{
		_animFrames = aFrames;
		ResetFrame();
	}
	
	public void SetFlipX(bool mirror)
	{
		_flipX = mirror;
		SetFrame(_textureIndex);
	}
	
	public void SetFlipY(bool mirror)
	{
		_flipY = mirror;
		SetFrame(_textureIndex);
	}

	/// <summary>
	/// The point of the sprite that sits on its pivot.
	/// </summary>
	public void SetAnchor(float x, float y)
	{
		_sprite.transform.localPosition = new Vector3(-x, -y, _drawLayer);
	}
	
	public void SetAnchor(Vector2 v)
	{
		SetAnchor(v.x, v.y);
	}

	public void SetAnimSpeed(float speed)
	{
		_animSpeed = speed;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!_isAnimated)
			return;
		
		_animTime = (Time.time - _animStartTime) * _animSpeed;
		// Example: a duration of 0.4 s, 8 frames, speed 1 and 0.25 s elapsed give (int)(0.25 / 0.4
		// * 8) = frame 5.
		int frame = (int)(_animTime / _animDuration * _animFrames.Length);
		
		if(_animType == (int)AnimatedSpriteMode.loop)
			frame %= _animFrames.Length;
		else if(frame >= _animFrames.Length)
		{
			// Once-mode holds the last frame and stops the per-frame work.
			frame = _animFrames.Length - 1;
			_isAnimated = false;
		}
		
		// Only a change of frame touches the material.
		if(frame != _animFrame)
		{
			_animFrame = frame;
			SetFrame(_animFrames[frame]);
		}
	}
	
	public void PlayAnimation(float aDuration, int[] aFrames, AnimatedSpriteMode mode)
	{
		_animDuration = aDuration;
		_animType = (int)mode;
		_isAnimated = true;
		SetFrames(aFrames);
	}
}
