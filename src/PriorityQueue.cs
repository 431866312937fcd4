using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps objects ordered by the IsBefore delegate on top of a CircularBuffer.
/// </summary>
public class PriorityQueue
{
	/// <summary>
	/// Returns true when o1 should come before o2.
	/// </summary>
	public delegate bool IsBefore(object o1, object o2);

	CircularBuffer _buffer;
	IsBefore _isBefore;
	
	public PriorityQueue(int size, IsBefore isBefore)
	{
	}
	
	public void Clear()
	{
	}
	
	public void Push(object o)
	{
	}
}
