using UnityEngine;

[System.Serializable]
public class pauseMenu : MonoBehaviour
{
	// Set once the level is won; the ship then raises its shield and flies off.
	public bool won;
}
