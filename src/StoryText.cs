using UnityEngine;

/// <summary>
/// Shows story text through a TextMesh.
/// </summary>
public class StoryText : MonoBehaviour {

	TextMesh _textMesh;

	void Awake()
	{
	}

	void SetText(string text)
	{
	}

}
