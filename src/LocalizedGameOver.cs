/*
 * Loads the game-over texture for the current language, building the file name from the language
 * suffix and the inspector-set _assetExtension, so English gives Texture_EN followed by that
 * extension.
 */
using UnityEngine;

public class LocalizedGameOver :  LocalizedAsset
{   
    public string _assetExtension;
    
    public override void LoadAssets()
    {   
	    string suffix = ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).GetLocalizationAssetsSuffix();
        renderer.material.mainTexture = (Texture2D) Resources.Load("Localization/Assets/Characters/Runner/GameOver/Texture_" + suffix + _assetExtension, typeof(Texture2D));
    }
}
