using UnityEngine;

public class MainMenuPage : MenuPage {
    
    private float _timeShow;
    
    public MainMenuPage(Menu menu) : base(menu) {}
    
    public override void OnFocus()
    {
        _timeShow = Time.time;
    }
    
    public override void OnGUI() {
#if UNITY_IPHONE || UNITY_ANDROID
        if(Time.time >= _timeShow + 2) {
            GameObject.Find("ButtonPlay").transform.GetComponent<ProceedButton>().ShowButton();
        }
        
        if(Time.time >= _timeShow + 3) {
            GameObject.Find("ButtonOptions").transform.GetComponent<ProceedButton>().ShowButton();
        }
        
        if(Time.time >= _timeShow + 4) {
            GameObject.Find("ButtonOpenFeint").transform.GetComponent<ProceedButton>().ShowButton();
        }

        if(Time.time >= _timeShow + 5) 
        {
            GameObject.Find("ButtonOtherGames").transform.GetComponent<ProceedButton>().ShowButton();
        }
        
#endif
    }
}
