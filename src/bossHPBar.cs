/*
 * Each frame sets a GUI texture's inset height from the share of health lost by the Boss-tagged
 * object.
 */
using UnityEngine;

[System.Serializable]
public class bossHPBar : MonoBehaviour
{
  private int startingHealth;
  private int currentHealth;
  public GameObject test;

  public void Start()
  {
    startingHealth = GameObject.FindGameObjectWithTag("Boss").gameObject.GetComponent<enemieHealth>().health;
  }
  
  public void Update()
  {
    currentHealth = GameObject.FindGameObjectWithTag("Boss").gameObject.GetComponent<enemieHealth>().health;
    Rect inset = gameObject.guiTexture.pixelInset;
    // With 50 of 200 health left this gives -0.585 times screen height; the 1f keeps the division
    // from truncating.
    inset.height = -Screen.height * 0.78f * (1 - currentHealth * 1f / startingHealth);
    gameObject.guiTexture.pixelInset = inset;
  }
}
