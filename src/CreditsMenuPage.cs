using UnityEngine;

public class CreditsMenuPage : MenuPage {
    
    private float _timeCreated;
    
    public CreditsMenuPage(Menu menu) : base(menu) {}
    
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
