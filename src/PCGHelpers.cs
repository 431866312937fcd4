using UnityEngine;

public class GameRandom
{
}

/// <summary>
/// Tools for building procedural content.
/// </summary>
public class PCGHelper
{
	public PCGHelper ()
	{
	}
	
	// prints a float array with those nice comma seps for pasting into some code...
	public static void PrintFloatArray(string arrayName, float[] array)
	{
		string[] values = new string[array.Length];
		for(int i = 0; i < array.Length; i++)
			values[i] = array[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + "f";
		Debug.Log("float[] " + arrayName + " = { " + string.Join(", ", values) + " };");
	}

	/// <summary>
	/// Spreads the offsets so neighbours stay at least minDistance apart within min and max.
	/// </summary>
	public static void SparsifyOffsets(float[] offsets, float minDistance, float min, float max)
	{	
		if(offsets.Length == 0)
			return;
		
		System.Array.Sort(offsets);
		
		// push each one forward past its neighbour
		offsets[0] = Mathf.Clamp(offsets[0], min, max);
		for(int i = 1; i < offsets.Length; i++)
			offsets[i] = Mathf.Max(Mathf.Clamp(offsets[i], min, max), offsets[i - 1] + minDistance);
		
		// those pushed past max are pulled back from the end
		offsets[offsets.Length - 1] = Mathf.Min(offsets[offsets.Length - 1], max);
		for(int i = offsets.Length - 2; i >= 0; i--)
			offsets[i] = Mathf.Min(offsets[i], offsets[i + 1] - minDistance);
	}
}
