using UnityEngine;

/// <summary>
/// Tints the camera background from a table of 24 hourly colors.
/// </summary>
public class TimeOfDayManager : MonoBehaviour
{
	static TimeOfDayManager _instance;

	float _startingTime;

	Camera _camera;

	Color[] _24HourColors;

	void Awake()
	{
	}

	/// <summary>
	/// Takes color channels as 0–255 integers; index is the hour, 0 to 23.
	/// </summary>
	void SetColorTable(int index, int r, int g, int b)
	{
	}
	
	void PopulateColorTable()
	{
	}

	/// <summary>
	/// The current hour in the day cycle, used to blend between table entries.
	/// </summary>
	float _timeOfDay;

	// Use this for initialization
	void Start () 
	{
	}

	public void Play()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
