/*
 * Menu page whose only override, OnFocus, does nothing.
 */
using UnityEngine;

public class StartGameMenuPage : MenuPage {
    
    public StartGameMenuPage(Menu menu) : base(menu) {}
    
    public override void OnFocus()
    {
    }
}
