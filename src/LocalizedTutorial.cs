/*
 * Loads seven tutorial textures into a list in a fixed order: the intro background, five tutorial
 * pages from the language's folder, and the marquee. Only the first, the background, is handed on,
 * to RunnerIntro._background on the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizedTutorial :  LocalizedAsset
{   
    public override void LoadAssets()
    {   
		List<Texture2D> textures = new List<Texture2D>();
		
	    string suffix = ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).GetLocalizationAssetsSuffix();
		textures.Add((Texture2D) Resources.Load("Localization/Assets/Background/Intro_Background", typeof(Texture2D)));
		// Language-specific paths hold the suffix twice, in the folder and in the file name; with
		// FR this is Localization/FR/Intro/Tuto_Targets/Tuto_Targets_FR.
		textures.Add((Texture2D) Resources.Load("Localization/" + suffix + "/Intro/Tuto_Targets/Tuto_Targets_" + suffix, typeof(Texture2D)));
		textures.Add((Texture2D) Resources.Load("Localization/" + suffix + "/Intro/Tuto_Blocks/Tuto_Blocks_" + suffix, typeof(Texture2D)));
		textures.Add((Texture2D) Resources.Load("Localization/" + suffix + "/Intro/Tuto_Crates/Tuto_Crates_" + suffix, typeof(Texture2D)));
		textures.Add((Texture2D) Resources.Load("Localization/" + suffix + "/Intro/Tuto_Speed/Tuto_Speed_" + suffix, typeof(Texture2D)));
		textures.Add((Texture2D) Resources.Load("Localization/" + suffix + "/Intro/Tuto_Survive/Tuto_Survive_" + suffix, typeof(Texture2D)));
		textures.Add((Texture2D) Resources.Load("Localization/" + suffix + "/Marquee/Marquee_" + suffix, typeof(Texture2D)));
		
		// Index 0 must stay the background if the order of the list changes.
		transform.GetComponent<RunnerIntro>()._background = (Texture2D)textures[0];
    }
}
