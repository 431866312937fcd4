/*
 * Keeps a static CSVData slot and loads the Translations resource into a local.
 */
using UnityEngine;

public class Localization
{
    private static CSVData _translationData;
    
     private static void LoadTranslations()
    {
        TextAsset asset = (TextAsset) Resources.Load("Translations");
    }
}
