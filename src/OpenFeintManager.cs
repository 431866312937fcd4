using UnityEngine;
using OpenFeint;
using UnityEngine.Native;

public class OpenFeintManager : MonoBehaviour
{
    // Achievements
    public const string _ach_id_1000M = "232174";
    public const string _ach_id_2000M = "232184";
    public const string _ach_id_5000M = "232194";
    public const string _ach_id_10000M = "232204";
    public const string _ach_id_20_KILLS = "232214";
    public const string _ach_id_50_KILLS = "232224";
    public const string _ach_id_THE_PACIFIST = "232344";
    public const string _ach_id_COMEBACK = "232234";
    public const string _ach_id_KILL_THEM_ALL = "232244";
    public const string _ach_id_BACK_ATTACK = "232254";
    public const string _ach_id_MARATHON = "232264";
    public const string _ach_id_1000_KILLS = "232274";

    // Leaderboards
    public const string _lb_id_distance = "223663";
    public const string _lb_id_kills = "223683";
    
    private static OpenFeintManager _instance;

    private bool _initialized = false;
    private bool _notificationsEnabled = true;
    
    private bool[] _enemyDeaths; // id matching with index of enemy in list
    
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
    }
    
    public void NotifyFirstRunDone()
    {
        ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).SaveFirstRunDone();
    }
    
    public void InitializeOpenFeint ()
    {
        env settings = new env(
#if UNITY_IPHONE
            DevConfig._ofKeyiPhone, 
            DevConfig._ofSecretiPhone, 
#endif
#if UNITY_ANDROID
            DevConfig._ofKeyAndroid, 
            DevConfig._ofSecretAndroid, 
#endif
            DevConfig._ofGameName, 
            null
        );

        Debug.Log("OF_URL_NO: " + OpenFeintURL.URLForUserGameSpecificSettings);
        
        OpenFeint.OpenFeint.Initialize (settings);
        
        _initialized = true;
    }
    
    public void ToggleNotifications(bool useNotifications)
    {
        _notificationsEnabled = useNotifications;
        NativeSettings nativeSettings = OpenFeint.OpenFeint.Settings (); 
#if UNITY_IPHONE
        nativeSettings.Disable(_notificationsEnabled ? NativeSettings._notificationmaskAll : NativeSettings._notificationmaskForceClose);
#endif
    }
    
    public void LaunchDashboard()
    {
        Debug.Log ("LaunchDashboard");
        if (_initialized)
        {
            NativeNotifications.LaunchDashboard ();
        }
    }
    
    public void UnlockAchievement(string achievementId)
    {  
        if (!_initialized)
            InitializeOpenFeint();
        
        NativeAchievement achievement = new NativeAchievement(achievementId);
        achievement.OnSuccess = delegate() {
            Debug.Log ("ACHIEVEMENT UNLOCK SUCCEEDED: "+ achievementId);
        };
        if (_notificationsEnabled) 
        {
            achievement.OnSuccess = delegate() {    
                Debug.Log (achievementId +"achievement unlock succeeded");
            };
            achievement.OnFailure = delegate(string exceptionReason) {
                Debug.LogError (achievementId +"achievement unlock failed: "+ exceptionReason);
            };
        }
        achievement.Unlock();
    }
    
    //Score submission without modifying text being displayed
    public void SubmitHighScore(int score, string boardId)
    {   
        if (!_initialized)
            InitializeOpenFeint();
        
        Debug.Log ("display text would equal: " + score.ToString());
        
        NativeScore nativeScore = new NativeScore(score, Mathf.Floor(score), boardId);
        
        nativeScore.OnSuccess = delegate(int rank) {
            Debug.Log (boardId + " score submission succeeded");
        };
        if (_notificationsEnabled) 
        {
            nativeScore.OnRankChange += delegate(int oldRank, int newRank) {   
                Debug.Log (boardId + " onRankChange: " + oldRank + " " + newRank);
                NativeNotifications.RankingNotification(boardId, newRank);
            };
            nativeScore.OnSuccess = delegate(int rank) {
                Debug.Log (boardId + " score submission succeeded");
            };
            nativeScore.OnFailure = delegate(string exceptionReason) {
                Debug.LogError (boardId + " score submission failed: "+ exceptionReason);
            };
        }
        nativeScore.Submit();
    }
    
    //Score submission with modified text being displayed
    public void SubmitHighScore(int score, string displayedText, string boardId)
    {   
        if (!_initialized)
            InitializeOpenFeint();
        
        Debug.Log ("display text would equal: " + displayedText);
        
        NativeScore nativeScore = new NativeScore(score, displayedText, score, boardId);
        
        nativeScore.OnSuccess = delegate(int rank) {
            Debug.Log (boardId + " score submission succeeded");
        };
        if (_notificationsEnabled) 
        {
            nativeScore.OnRankChange += delegate(int oldRank, int newRank) {   
                Debug.Log (boardId + " onRankChange: " + oldRank + " " + newRank);
                NativeNotifications.RankingNotification(boardId, newRank);
            };
        }
        nativeScore.Submit();
    }
    
    // used to keep tab of current enemy ids being killed
    public void ClearEnemyIdDeath()
    {
        _enemyDeaths = new bool[30000];
    }
    
    public void NotifyEnemyIdDeath(int id)
    {
        _enemyDeaths[id] = true;
    }
    
    // used to check if enemy ids being killed were the same (for comeback ah)
    public void CheckEnemyIdDeath()
    {
        if(_enemyDeaths[0] == true && 
           _enemyDeaths[1] == true && 
           _enemyDeaths[2] == true && 
           _enemyDeaths[3] == true && 
           _enemyDeaths[4] == true && 
           _enemyDeaths[5] == true && 
           _enemyDeaths[6] == true && 
           _enemyDeaths[7] == true && 
           _enemyDeaths[8] == true && 
           _enemyDeaths[9] == true)
            _instance.UnlockAchievement(OpenFeintManager._ach_id_COMEBACK);
    }
}
