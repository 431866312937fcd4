using UnityEngine;

/// <summary>
/// Holds the current language, stores it, and tells localized assets to reload when it changes.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    private static LocalizationManager _instance;
    
    public static readonly Language _defaultLanguage = Language.English;
	public static readonly string _languageKey = "_languageKey";
	
	private Language _currentLanguage;
	
	void Awake()
	{
		// ensure application won't be destroyed while loading new levels
		DontDestroyOnLoad(gameObject);

		// if there's already one registered, destroy ourselves
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}

		// otherwise, register ourselves and continue executing
		_instance = this;
		
		LoadLanguagePref();
	}
	
	/// <summary>
	/// The suffix of the current language's assets.
	/// </summary>
	public string GetLocalizationAssetsSuffix()
	{
		if(_currentLanguage == Language.French)
			return "FR";
		
		return "EN";
	}
	
	public void LoadLanguagePref()
	{
		Language storedLanguage = ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetLanguagePref();

		// load last language user selected, if any
		if(storedLanguage != Language.None)
			_currentLanguage = storedLanguage;
	
		// otherwise use default language
		else
			_currentLanguage = _defaultLanguage;
	}
	
	public void ChangeLanguage(Language lang)
	{
		((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveLanguagesPref(lang);
		// Saved before the observer reloads, so the reloaded assets read the new language.
		_currentLanguage = lang;
		
		((LocalizedAssetsObserver)FindObjectOfType(typeof(LocalizedAssetsObserver))).ReloadAllAssets();
	}
	
	/// <summary>
	/// Toggles between English and French; any other language goes to English.
	/// </summary>
	public void ChangeToNextLanguage()
	{
		if(_currentLanguage == Language.English)
			ChangeLanguage(Language.French);
		
		else
			ChangeLanguage(Language.English);
	}
}
