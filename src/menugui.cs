using UnityEngine;

[System.Serializable]
public class menugui : MonoBehaviour
{
	// The submenu being browsed: 1 to 5 preview parts, 11 to 16 and 41 to 46 preview skins.
	public int selectedSubMenu;
}
