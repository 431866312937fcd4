using UnityEngine;

/// <summary>
/// Fixed-size ring of objects; front and back indices wrap at _size.
/// </summary>
public class CircularBuffer
{
	object[] _buffer;
	int _size;
	int _front;
	int _back;
	/// <summary>
	/// Keeping a separate count tells a full buffer from an empty one when front equals back.
	/// </summary>
	int _count;
	
	public CircularBuffer(int size)
	{
	}
	
	public void Clear()
	{
	}

	public void Push(object o)
	{		
	}

	public void Set(int index, object o)
	{
	}
	
	public void Swap(int a, int b)
	{
	}
}
