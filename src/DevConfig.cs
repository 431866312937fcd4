using UnityEngine;

/// <summary>
/// Settings for the developer: fade timings, debug prints and the OpenFeint application keys.
/// </summary>
public class DevConfig
{
    public static float _uiFadeDelaySeconds = 0.5f;
    public static int _fadeDurationInFrames = 15;
    public static int _edgeOpenCloseDurationInFrames = 15;
    
    public static bool _debugGame = false;
    
    // No key is known for the service; the application's own goes here.
    public static string _ofGameName = "";
    public static string _ofKeyAndroid = "";
    public static string _ofSecretAndroid = "";
    
    // Store page of the other games; empty until one is given.
    public static string _otherGamesURL = "";
}
