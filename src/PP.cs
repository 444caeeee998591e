/*
 * PlayerPrefs key strings shared by the menu and gameplay scripts, so every read and write of a
 * preference uses the same key.
 */
using UnityEngine;

public class PP : MonoBehaviour 
{
	//player preferences
	public static string musicPreference = "muprefs";//sound
	public static string soundPreference ="soprefs";

	//level handing
	public static string levelToLoadPreference = "loloprefs";
	public static string unlockedLevelsPreference ="unleprefs";
	public static string totalCashPreference = "tocaprefs";
	//weapons
	public static string weaponslockingunlocking = "UnlockWeaponNo";
}
