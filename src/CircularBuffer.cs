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
		_buffer = new object[size];
		_size = size;
		Clear();
	}
	
	public int Count
	{
		get { return _count; }
	}
	
	public void Clear()
	{
		System.Array.Clear(_buffer, 0, _size);
		_front = 0;
		_back = 0;
		_count = 0;
	}

	/// <summary>
	/// Adds at the back; when full, the oldest element at the front gives way.
	/// </summary>
	public void Push(object o)
	{		
		if(_count == _size)
			PopFront();
		
		_buffer[_back] = o;
		_back = (_back + 1) % _size;
		_count++;
	}
	
	public object PopFront()
	{
		object o = _buffer[_front];
		_buffer[_front] = null;
		_front = (_front + 1) % _size;
		_count--;
		return o;
	}

	/// <summary>
	/// Indices count from the front.
	/// </summary>
	public object Get(int index)
	{
		return _buffer[(_front + index) % _size];
	}

	public void Set(int index, object o)
	{
		_buffer[(_front + index) % _size] = o;
	}
	
	public void Swap(int a, int b)
	{
		object o = Get(a);
		Set(a, Get(b));
		Set(b, o);
	}
}
