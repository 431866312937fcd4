using UnityEngine;

/// <summary>
/// Scrolls one scenery element; for the starry sky, it also fades the star color.
/// </summary>
public class SceneryController : RunnerObjectController 
{
	float _horizontalVelocity;
	float _orthographicSize;
	public SceneryElement _sceneryElement;
	
	Color _starFadedOut;
	Color _starFadedIn;

	// Use this for initialization
	public SceneryController ()
	{
	}

	/// <summary>
	/// Far things scroll slowly, near things fast; the stars are clear until the sky darkens.
	/// </summary>
	void Start()
	{
		_starFadedOut = new Color(1, 1, 1, 0);
		_starFadedIn = new Color(1, 1, 1, 1);
		
		switch(_sceneryElement)
		{
		case SceneryElement.cloud:
			_horizontalVelocity = 0.05f;
			break;
		case SceneryElement.starrySky:
			_horizontalVelocity = 0.01f;
			break;
		case SceneryElement.sun:
		case SceneryElement.moon:
			_horizontalVelocity = 0;
			break;
		default:
			_horizontalVelocity = 0.5f;
			break;
		}
	}

	void SetStarColor(Color starColor)
	{
		renderer.material.color = starColor;
	}

	/// <summary>
	/// Shifting the texture offset scrolls the image without moving the object.
	/// </summary>
	void SetMaterialOffset(float offset)
	{
		renderer.material.mainTextureOffset = new Vector2(offset, 0);
	}

	// Update is called once per frame
	void Update ()
	{
		SetMaterialOffset(Time.time * _horizontalVelocity);
		GameObject camera = GameObject.Find("Runner_Camera");
		// the drama zooms the camera: the size it has now is the one seen
		_orthographicSize = camera.camera.orthographicSize;
		
		if(_sceneryElement == SceneryElement.sun || _sceneryElement == SceneryElement.moon || _sceneryElement == SceneryElement.starrySky)
		{
			// the sky and what is in it stay in view
			transform.position = new Vector3(camera.transform.position.x + (_sceneryElement == SceneryElement.moon ? -_orthographicSize : 0), camera.transform.position.y + (_sceneryElement == SceneryElement.starrySky ? 0 : _orthographicSize * 0.5f), transform.position.z);
		}
		
		if(_sceneryElement == SceneryElement.starrySky)
		{
			Color sky = camera.camera.backgroundColor;
			SetStarColor(Color.Lerp(_starFadedIn, _starFadedOut, (sky.r + sky.g + sky.b) / 3 * 2));
		}
	}
}
