using UnityEngine;
using System;

public class OptionsMenuPage : MenuPage {
    
    private int _soundsVolume;
    private int _musicVolume;
    
    public OptionsMenuPage(Menu menu) : base(menu) {}
    
    private void LoadSettings()
    {
        _soundsVolume = ((PersistenceManager)UnityEngine.Object.FindObjectOfType(typeof(PersistenceManager))).GetSoundsVolume();
        _musicVolume = ((PersistenceManager)UnityEngine.Object.FindObjectOfType(typeof(PersistenceManager))).GetMusicVolume();
        
        GameObject.Find("SoundButtonPlus").GetComponent<ProceedButton>()._texture = GameObject.Find("Menu").GetComponent<Menu>()._buttonsSound[_soundsVolume];
        GameObject.Find("MusicButtonPlus").GetComponent<ProceedButton>()._texture = GameObject.Find("Menu").GetComponent<Menu>()._buttonsMusic[_musicVolume];
    }
    
    public override void OnFocus()
    {
        LoadSettings();
    }
    
    public override void OnGUI() {
#if UNITY_IPHONE || UNITY_ANDROID
        GameObject invisibleButton = GameObject.Find("InvisibleButton");
        if(invisibleButton)
        {
            invisibleButton.GetComponent<ProceedButton>().PokeInvisibleButton();
        }
#endif
    }
}
