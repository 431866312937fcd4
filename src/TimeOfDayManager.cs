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
	
	/// <summary>
	/// The day starts at sunrise, and an hour lasts a few seconds of the run.
	/// </summary>
	const float _sunriseHour = 6;
	const float _secondsPerHour = 5;

	void Awake()
	{
		_instance = this;
		_startingTime = -1;
		_timeOfDay = _sunriseHour;
		PopulateColorTable();
	}

	/// <summary>
	/// Takes color channels as 0–255 integers; index is the hour, 0 to 23.
	/// </summary>
	void SetColorTable(int index, int r, int g, int b)
	{
		_24HourColors[index] = new Color(r / 255f, g / 255f, b / 255f, 1);
	}
	
	void PopulateColorTable()
	{
		_24HourColors = new Color[24];
		SetColorTable(0, 8, 10, 32);
		SetColorTable(1, 8, 10, 32);
		SetColorTable(2, 10, 12, 36);
		SetColorTable(3, 12, 16, 44);
		SetColorTable(4, 30, 36, 80);
		SetColorTable(5, 120, 90, 120);
		SetColorTable(6, 240, 160, 110);
		SetColorTable(7, 200, 200, 210);
		SetColorTable(8, 150, 200, 240);
		SetColorTable(9, 130, 195, 245);
		SetColorTable(10, 120, 190, 250);
		SetColorTable(11, 110, 185, 250);
		SetColorTable(12, 105, 180, 250);
		SetColorTable(13, 110, 185, 250);
		SetColorTable(14, 120, 190, 245);
		SetColorTable(15, 135, 190, 235);
		SetColorTable(16, 160, 185, 215);
		SetColorTable(17, 230, 170, 120);
		SetColorTable(18, 240, 120, 80);
		SetColorTable(19, 120, 70, 100);
		SetColorTable(20, 40, 36, 80);
		SetColorTable(21, 20, 20, 56);
		SetColorTable(22, 12, 14, 40);
		SetColorTable(23, 8, 10, 32);
	}

	/// <summary>
	/// The current hour in the day cycle, used to blend between table entries.
	/// </summary>
	float _timeOfDay;

	// Use this for initialization
	void Start () 
	{
		_camera = GameObject.Find("Runner_Camera").camera;
	}

	public void Play()
	{
		_startingTime = Time.time;
	}

	/// <summary>
	/// Blends the background between the colours of the hours on either side of the time of day.
	/// </summary>
	void Update ()
	{
		if(_startingTime >= 0)
			_timeOfDay = (_sunriseHour + (Time.time - _startingTime) / _secondsPerHour) % 24;
		
		int hour = (int)_timeOfDay;
		_camera.backgroundColor = Color.Lerp(_24HourColors[hour], _24HourColors[(hour + 1) % 24], _timeOfDay - hour);
		
		((HUDManager)FindObjectOfType(typeof(HUDManager))).NotifyTimeOfDay((int)(((_timeOfDay + 24 - _sunriseHour) % 24) / 4));
	}
}
