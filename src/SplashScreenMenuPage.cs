using UnityEngine;

public class SplashScreenMenuPage : MenuPage {

    public SplashScreenMenuPage(Menu menu) : base(menu) {}

    public override void OnGUI() {
#if UNITY_IPHONE || UNITY_ANDROID
        
        int numberOfTouches = Input.touchCount;
        
        if(numberOfTouches > 0) {
            Touch touch = Input.GetTouch(0);
            
            switch(touch.phase) {
            case TouchPhase.Began:
                Menu menu = GameObject.Find("Menu").transform.GetComponent<Menu>();
                menu.Show(menu._backgroundMain);
                menu.PushMenuPage(new MainMenuPage(menu));
                menu.PlayMusic();
                break;
            }
        }
#endif
    }
}
