/*
 * Puts the loading background for the current language on this renderer, for example
 * Loading_Background_FR when French is selected.
 */
using UnityEngine;

public class LocalizedLoadingScreen :  LocalizedAsset
{   
    public override void LoadAssets()
    {   
	    string suffix = ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).GetLocalizationAssetsSuffix();
	    renderer.material.mainTexture = (Texture2D) Resources.Load("Localization/Assets/Background/Loading_Background_" + suffix, typeof(Texture2D));
    }
}
