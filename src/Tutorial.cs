/*
 * Holds three inspector textures; Start, Update and OnGUI are empty, so it draws nothing.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public Texture _tutorialBackground;
    public Texture _loading;
    public Texture _touchToStart;
    
    void Start()
    {
    }
    
    void Update()
    {
    }
    
    void OnGUI()
    {
    }
}
