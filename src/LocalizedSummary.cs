/*
 * Reloads the summary screen's textures: the dead-runner picture on the child Runner_Dead, and the
 * back-to-intro and play-again buttons under Menu_ButtonsGame, each from a fixed Resources path.
 */
using UnityEngine;

public class LocalizedSummary :  LocalizedAsset
{   
    public override void LoadAssets()
    {   
	    string suffix = ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).GetLocalizationAssetsSuffix();

        transform.Find("Runner_Dead").renderer.material.mainTexture = (Texture2D) Resources.Load("Localization/Assets/Background/Runner_Dead", typeof(Texture2D));

        // Buttons take their texture through ProceedButton._texture rather than a material, so
        // each of these children must carry a ProceedButton.
        transform.Find("Menu_ButtonsGame/ProceedButton_Menu").GetComponent<ProceedButton>()._texture = (Texture2D) Resources.Load("Localization/Assets/Menu/SummaryButtons/Button_GoBackToIntro", typeof(Texture2D));
        transform.Find("Menu_ButtonsGame/ProceedButton_PlayAgain").GetComponent<ProceedButton>()._texture = (Texture2D) Resources.Load("Localization/Assets/Menu/SummaryButtons/Button_PlayAgain", typeof(Texture2D));
    }
}
