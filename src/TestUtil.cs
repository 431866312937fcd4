using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scratch behaviour for trying out the priority queue.
/// </summary>
public class TestUtil : MonoBehaviour 
{
	PriorityQueue _gameObjectsQueue;

	public TestUtil ()
	{
	}

	// Use this for initialization
	void Start () 
	{
	}
}
