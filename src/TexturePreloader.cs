/*
 * Assigns each listed texture to its material in turn in Start, then destroys its object on the
 * second Update.
 */
using UnityEngine;

public class TexturePreloader : MonoBehaviour
{
	public Texture2D[] _texturesToPreload;
	private bool destroy = false;
	
	void Start() {
		foreach(Texture2D t in _texturesToPreload) {
			renderer.material.mainTexture = t;
		}
	}
	
	void Update() {
		if(destroy)
			Destroy(gameObject);
		destroy = true;
	}
}
