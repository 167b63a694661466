/*
 * Switches menus: deactivates from and its children when from is given, activates to, and stores
 * level in both menu-level fields.
 */
using UnityEngine;

public class UMenu : MonoBehaviour
{
//===========================================
public static void MenuOb(GameObject from, GameObject to, string direction, int level)
{
	if(from != null) from.SetActiveRecursively(false);
	to.SetActiveRecursively(true);
	O_Menu.menuLevel = level;
	O_Menu.menuLevel2 = level;
}
}
