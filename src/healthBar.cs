using UnityEngine;

[System.Serializable]
public class healthBar : MonoBehaviour
{
	// Share of the player's health left, set by spaceshipHealth.
	public float percentage = 1;
	
	public void Update ()
	{
		// Shown the way bossHPBar shows the boss's health.
		Rect inset = gameObject.guiTexture.pixelInset;
		inset.height = -Screen.height * 0.78f * (1 - percentage);
		gameObject.guiTexture.pixelInset = inset;
	}
}
