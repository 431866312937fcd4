using UnityEngine;

/// <summary>
/// A touch button of the menu and the summary. Once ShowButton is called it is drawn with _texture,
/// and a touch that begins inside _rect does the action its object's name stands for. The invisible
/// button is live only in the GUI frames when its page pokes it; on the options page its buttons
/// (_pageButtons) are drawn over it, and while it is live the shown buttons under the page are not.
/// </summary>
public class ProceedButton : MonoBehaviour
{
    public Texture _texture;
    public Rect _rect;
    public ProceedButton[] _pageButtons;
    
    private bool _shown = false;
    private int _frameLastPoked = -10;
    
    // One touch presses one button, and a page over the shown buttons covers them.
    private static int _frameLastPressed = -10;
    private static int _frameLastPagePoked = -10;
    
    public void ShowButton()
    {
        if(!_shown && DevConfig._debugGame)
            print("Button shown: " + name);
        _shown = true;
    }
    
    public void PokeInvisibleButton()
    {
        _frameLastPoked = Time.frameCount;
        _frameLastPagePoked = Time.frameCount;
    }
    
    void OnGUI()
    {
        // The pokes of this frame or the last one count, whichever OnGUI runs first.
        if(Time.frameCount - _frameLastPoked <= 1)
        {
            // the page buttons are the options page's; on the credits page a touch anywhere goes back
            if(((Menu)FindObjectOfType(typeof(Menu))).GetMenuPage() is OptionsMenuPage)
                foreach(ProceedButton button in _pageButtons)
                {
                    GUI.DrawTexture(button._rect, button._texture);
                    if(IsTouched(button._rect))
                        button.Press();
                }
            if(IsTouched(_rect))
                Press();
        }
        else if(_shown && Time.frameCount - _frameLastPagePoked > 1)
        {
            GUI.DrawTexture(_rect, _texture);
            if(IsTouched(_rect))
                Press();
        }
    }
    
    private bool IsTouched(Rect rect)
    {
        // GUI rects count from the top of the screen, touches from the bottom.
        return Input.GetMouseButtonDown(0) && _frameLastPressed != Time.frameCount
            && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }
    
    private void Press()
    {
        _frameLastPressed = Time.frameCount;
        
        if(DevConfig._debugGame)
            print("Button pressed: " + name);
        
        Menu menu = (Menu)FindObjectOfType(typeof(Menu));
        PersistenceManager persistenceManager = (PersistenceManager)FindObjectOfType(typeof(PersistenceManager));
        FlowManager flowManager = (FlowManager)FindObjectOfType(typeof(FlowManager));
        
        switch(name)
        {
            case "ButtonPlay":
            case "ProceedButton_Menu":
                flowManager.GoToIntro();
                break;
            case "ProceedButton_PlayAgain":
                flowManager.GoToRunning();
                break;
            case "ButtonOptions":
                menu.Show(menu._backgroundOptions);
                menu.PushMenuPage(new OptionsMenuPage(menu));
                break;
            case "Button_Credits":
                menu.Show(menu._backgroundCredits);
                menu.PushMenuPage(new CreditsMenuPage(menu));
                break;
            case "InvisibleButton":
                menu.PopMenuPage();
                menu.Show(menu.GetMenuPage() is OptionsMenuPage ? menu._backgroundOptions : menu._backgroundMain);
                break;
            case "ButtonOpenFeint":
                OpenFeintManager openFeintManager = (OpenFeintManager)FindObjectOfType(typeof(OpenFeintManager));
                openFeintManager.InitializeOpenFeint();
                openFeintManager.LaunchDashboard();
                break;
            case "ButtonOtherGames":
                Application.OpenURL(DevConfig._otherGamesURL);
                break;
            case "SoundButtonPlus":
                // steps of 0 to 10, then back to 0
                persistenceManager.SaveSoundsVolumeSetting((persistenceManager.GetSoundsVolume() + 1) % 11);
                _texture = menu._buttonsSound[persistenceManager.GetSoundsVolume()];
                break;
            case "MusicButtonPlus":
                persistenceManager.SaveMusicVolumeSetting((persistenceManager.GetMusicVolume() + 1) % 11);
                _texture = menu._buttonsMusic[persistenceManager.GetMusicVolume()];
                ((AudioManager)FindObjectOfType(typeof(AudioManager))).UpdateMusicVolume();
                break;
            case "ButtonLanguage":
                ((LocalizationManager)FindObjectOfType(typeof(LocalizationManager))).ChangeToNextLanguage();
                // the reload puts the main page's localized background on the quad
                menu.Show(menu._backgroundOptions);
                break;
        }
        
        if(menu)
            menu.PlaySoundOnButtonPressed(0);
    }
}
