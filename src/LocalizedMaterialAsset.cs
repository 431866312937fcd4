/*
 * Loads the marquee texture from the language's own folder, so English reads
 * Localization/EN/Marquee/Marquee_EN.
 */
using UnityEngine;

public class LocalizedMaterialAsset :  LocalizedAsset
{   
    public override void LoadAssets()
    {   
        string suffix = ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).GetLocalizationAssetsSuffix();
        renderer.material.mainTexture = (Texture2D) Resources.Load("Localization/" + suffix + "/Marquee/Marquee_" + suffix, typeof(Texture2D));
    }
}
