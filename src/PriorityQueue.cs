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
		_buffer = new CircularBuffer(size);
		_isBefore = isBefore;
	}
	
	public int Count
	{
		get { return _buffer.Count; }
	}
	
	public void Clear()
	{
		_buffer.Clear();
	}
	
	/// <summary>
	/// Moves the new object towards the front past every object it comes before.
	/// </summary>
	public void Push(object o)
	{
		_buffer.Push(o);
		for(int i = _buffer.Count - 1; i > 0 && _isBefore(_buffer.Get(i), _buffer.Get(i - 1)); i--)
			_buffer.Swap(i, i - 1);
	}
	
	public object Peek()
	{
		return _buffer.Get(0);
	}
	
	public object Pop()
	{
		return _buffer.PopFront();
	}
}
