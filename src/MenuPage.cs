/*
 * Base for menu pages: Menu calls OnFocus when a page is pushed or swapped in, and OnGUI on the
 * top page each GUI pass.
 */
using UnityEngine;

public class MenuPage
{
    private Menu _menu;

    public MenuPage(Menu menu)
    {
        _menu = menu;
    }
    
    public virtual void OnGUI() {}
    public virtual void OnFocus() {}
}
