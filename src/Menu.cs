/*
 * Main menu controller that keeps a stack of MenuPage objects and, in OnGUI, hands drawing to
 * whichever page is on top. On the app's first Start it shows the splash page and, if the first
 * run was never completed, clears every stored result and record. On later loads it goes straight
 * to the main page with all four buttons shown and starts the music. Show puts background textures
 * on a child quad. FadeIn and FadeOut step _guiColor's alpha over 16 frames under the _fading
 * guard, and FadeIn pushes its page once done.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene reloads: only the first Menu in the app's life sees true.
    /// </summary>
    private static bool _justBooted = true;
    private Color _guiColor = new Color(1, 1, 1, 0);
    private Stack _menuPageStack;
    public Texture _backgroundSplashScreen;
    public Texture _backgroundMain;
    public Texture _backgroundCredits;
    public Texture _backgroundOptions;
    public Texture _buttonPlay;
    public Texture _buttonOptions;
    public Texture _buttonOpenFeint;
    public Texture _buttonOtherGames;
    /// <summary>
    /// OptionsMenuPage indexes this by the stored sounds volume, so it needs one texture for each
    /// possible setting.
    /// </summary>
    public Texture[] _buttonsSound;
    public Texture[] _buttonsMusic;
    public Texture _buttonLanguage;
    public Texture _buttonCredits;
    public Texture _buttonBack;
    public AudioClip _soundOnButtonPressed;
    
    private int fadeDurationInFrames = 15;
    private bool _fading = false;
    
    public void PlaySoundOnButtonPressed(int sound)
    {
        // Volume is the stored sounds setting times 0.1; a setting of 5 plays the click at 0.5.
        AudioSource.PlayClipAtPoint(_soundOnButtonPressed, new Vector3(0, 4, -2.2f), ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetSoundsVolume() * 0.1F);
    }
    
    public void PlayMusic()
    {
        ((AudioManager)FindObjectOfType(typeof(AudioManager))).StartMusic();
    }
    
    void Awake()
    {
        _fading = false;
    }
    
    void Start()
    {
        ((LocalizedAssetsObserver)FindObjectOfType(typeof(LocalizedAssetsObserver))).AddLocalizedAsset(GetComponent<LocalizedMenu>());
        
        // Pages can be pushed only after the stack exists; both branches below push one.
        _menuPageStack = new Stack();
        camera.backgroundColor = Color.black;
        
        if(_justBooted)
        {
            _justBooted = false;
            Show(_backgroundSplashScreen);
            PushMenuPage(new SplashScreenMenuPage(this));
            
            PersistenceManager persistenceManager = (PersistenceManager)FindObjectOfType(typeof(PersistenceManager));
            
            // reset record if first time
            if(!persistenceManager.HasFirstRunBeenCompleted())
            {
                // Cleared only while the first run is not marked done; RunnerIntro's Start marks
                // it through OpenFeintManager.NotifyFirstRunDone.
                persistenceManager.ResetLastDistance();
                persistenceManager.ResetLastKills();
                
                persistenceManager.ResetTodayDistanceRecord();
                persistenceManager.ResetTodayKillsRecord();
                
                persistenceManager.ResetAllTimeDistanceRecord();
                persistenceManager.ResetAllTimeKillsRecord();
            }
        }
        else
        {
            // Fully opaque, since no fade runs on this path.
            _guiColor = new Color(1,1,1,1);
            Show(_backgroundMain);
            PushMenuPage(new MainMenuPage(this));
            GameObject.Find("ButtonPlay").transform.GetComponent<ProceedButton>().ShowButton();
            GameObject.Find("ButtonOptions").transform.GetComponent<ProceedButton>().ShowButton();
            GameObject.Find("ButtonOpenFeint").transform.GetComponent<ProceedButton>().ShowButton();
            GameObject.Find("ButtonOtherGames").transform.GetComponent<ProceedButton>().ShowButton();
            
            
            PlayMusic();
        }
    }
    
    
    public void PopMenuPage()
    {
        // Pop does not call OnFocus on the page left on top, and on an empty stack Stack.Pop
        // throws InvalidOperationException.
        _menuPageStack.Pop();
    }
    
    public void PushMenuPage(MenuPage menuPage)
    {
        _menuPageStack.Push(menuPage);
        ((MenuPage)_menuPageStack.Peek()).OnFocus();
    }
    
    public MenuPage GetMenuPage()
    {
        return (MenuPage)_menuPageStack.Peek();
    }
    
    public void ReplaceMenuPage(MenuPage menuPage)
    {
        // Swaps the top page without growing the stack; the stack must hold a page already.
        _menuPageStack.Pop ();
        _menuPageStack.Push(menuPage);
        ((MenuPage)_menuPageStack.Peek()).OnFocus();
    }
    
    /// <summary>
    /// The page's background goes on the scene's background quad.
    /// </summary>
    public void Show(Texture background)
    {
        transform.Find("Background_Main").renderer.material.mainTexture = background;
    }
    
    void OnGUI()
    {
        ((MenuPage)_menuPageStack.Peek()).OnGUI ();
    }
    
    public IEnumerator FadeIn(MenuPage menuPage) 
    {
        // make sure we're not already fading
        if (_fading) 
            yield break;
        // The flag is shared with FadeOut, so either fade is ignored while the other runs.
        _fading = true;
        
        // change full black 
        _guiColor = new Color(1, 1, 1, 0);
        
        // fade out
        for(int i = fadeDurationInFrames; i >= 0; i--) {
            // Alpha runs from 1 down to 0 over 16 frames (i = 15 to 0) before the page is pushed.
            _guiColor.a = i / (float)fadeDurationInFrames;
            yield return new WaitForEndOfFrame();
        }
        
        PushMenuPage(menuPage);
        
        _fading = false;
    }
    
    public IEnumerator FadeOut() 
    {
        // make sure we're not already fading
        if (_fading) 
            yield break;
        _fading = true;
        
        // change full black 
        _guiColor = new Color(1, 1, 1, 1);
        
        // fade out
        for(int i = 0; i <= fadeDurationInFrames; i++) {
            // Alpha climbs from 0 to 1 over the same 16 frames; no page is pushed.
            _guiColor.a = i / (float)fadeDurationInFrames;
            yield return new WaitForEndOfFrame();
        }
        
        _fading = false;
    }
}
