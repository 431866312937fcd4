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
	}

	/// <summary>
	/// Spreads the offsets so neighbours stay at least minDistance apart within min and max.
	/// </summary>
	public static void SparsifyOffsets(float[] offsets, float minDistance, float min, float max)
	{	
	}
}
