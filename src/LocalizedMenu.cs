/*
 * Reloads the menu background on the child Background_Main and the credits button texture, each
 * from a fixed Resources path.
 */
using UnityEngine;

public class LocalizedMenu :  LocalizedAsset
{   
    public override void LoadAssets()
    {   
	    string suffix = ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).GetLocalizationAssetsSuffix();

        transform.Find("Background_Main").renderer.material.mainTexture = (Texture2D) Resources.Load("Localization/Assets/Background/Menu_Background", typeof(Texture2D));

        // Reached through transform.parent, so this object must sit beside ButtonsCredits, whose
        // Button_Credits carries a ProceedButton.
        transform.parent.Find("ButtonsCredits/Button_Credits").GetComponent<ProceedButton>()._texture = (Texture2D) Resources.Load("Localization/Assets/Menu/Credits/Button_Credits", typeof(Texture2D));
    }
}
