/*
 * TakeDamage lowers health, sends the remaining fraction to the healthBar on hpBar, and at zero or
 * below spawns the explosion and destroys the ship.
 */
using UnityEngine;

[System.Serializable]
public class spaceshipHealth : MonoBehaviour
{
	public int totalHealth;
	public int health;
	public GameObject explosion;
	
	private float percentage;
	
	public void Start ()
	{
		health = totalHealth;
	}
	
	public void Update ()
	{
		
	}
	public void TakeDamage (int damage)
	{
		health -= damage;
		
		// Example: totalHealth 100 after 30 damage gives 0.7; the fraction is not clamped, so
		// overkill makes it negative.
		percentage = (health * 1.0f)/(totalHealth * 1.0f);
		
		GameObject.Find("hpBar").GetComponent<healthBar>().percentage = percentage;
		
		if(health <= 0) {
			Instantiate(explosion, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
