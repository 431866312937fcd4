/*
 * Base for localized objects: Start registers the object with LocalizedAssetsObserver, whose
 * AddLocalizedAsset already calls LoadAssets, then calls it again.
 */
using UnityEngine;

public abstract class LocalizedAsset : MonoBehaviour
{	
	public abstract void LoadAssets();
	
	public void Start()
	{
		((LocalizedAssetsObserver)FindObjectOfType(typeof(LocalizedAssetsObserver))).AddLocalizedAsset(this);
		
		LoadAssets();
	}
}
