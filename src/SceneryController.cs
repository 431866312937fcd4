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

	void Start()
	{
	}

	void SetStarColor(Color starColor)
	{
	}

	/// <summary>
	/// Shifting the texture offset scrolls the image without moving the object.
	/// </summary>
	void SetMaterialOffset(float offset)
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
