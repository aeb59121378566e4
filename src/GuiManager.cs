using UnityEngine;

// The game's menu, as GameManager uses it: the level and environment chosen, and what the next button tells the menu.
public class GuiManager : MonoBehaviour
{
	public static int Level;
	public static int env;
	/// <summary>
	/// Static, so the menu reads these after the level scene is gone.
	/// </summary>
	public static bool nextPressed;
	public static int LevelComplete;
}
