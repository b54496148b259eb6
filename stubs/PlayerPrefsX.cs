// Replacement for the outside script PlayerPrefsX: only GetBool, each bool kept in PlayerPrefs as
// the int 1 or 0.
using UnityEngine;

public class PlayerPrefsX
{
	public static bool GetBool (string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool (string name, bool defaultValue)
	{
		return PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) == 1;
	}
}
