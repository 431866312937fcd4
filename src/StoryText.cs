/*
 * Holds the object's TextMesh, found in Awake, and sets its text through SetText.
 */
using UnityEngine;

public class StoryText : MonoBehaviour {

	TextMesh _textMesh;

	void Awake()
	{
		_textMesh = GetComponent<TextMesh>();
	}

	void SetText(string text)
	{
		_textMesh.text = text;
	}

}
