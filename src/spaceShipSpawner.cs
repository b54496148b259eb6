/*
 * Instantiates one ship prefab at this object's pose from the saved choice: index 1 only while the
 * spaceship2 flag is set, otherwise prefab 0, so choice 1 while locked gives prefab 0.
 */
using UnityEngine;

[System.Serializable]
public class spaceShipSpawner : MonoBehaviour
{
	
	public Transform[] spaceships;
	
	private int selected;
	private bool spaceship2;
	
	public void Start ()
	{		
		selected = PlayerPrefs.GetInt("selectedSpaceship", 0);
		spaceship2 = PlayerPrefsX.GetBool("spaceship2", false);
		if(selected == 1 && spaceship2) Instantiate(spaceships[selected], transform.position, transform.rotation);
		else if(selected == 0) Instantiate(spaceships[selected], transform.position, transform.rotation);
		else Instantiate(spaceships[0], transform.position, transform.rotation);
	}
	
	public void Update ()
	{
	}
}
