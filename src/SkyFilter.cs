/*
 * Loads the sky_filter texture from Resources at start and makes it the material's main texture.
 */
using UnityEngine;

public class SkyFilter : MonoBehaviour
{
	static Texture2D _texture;

	public SkyFilter ()
	{
	}

	void Start ()
	{
		_texture = Resources.Load("Textures/sky_filter") as Texture2D;
		renderer.material.mainTexture = _texture;
	}
}
