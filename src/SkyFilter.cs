using UnityEngine;

/// <summary>
/// The texture is static, so it is shared by every SkyFilter.
/// </summary>
public class SkyFilter : MonoBehaviour
{
	static Texture2D _texture;

	public SkyFilter ()
	{
	}

	void Start ()
	{
	}
}
