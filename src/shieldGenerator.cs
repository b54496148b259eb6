using UnityEngine;

[System.Serializable]
public class shieldGenerator : MonoBehaviour
{
	public GameObject shield;
	
	// Puts a copy of the shield at the generator, as its child, so it moves with the ship.
	public void instShield ()
	{
		GameObject instance = Instantiate(shield, transform.position, transform.rotation) as GameObject;
		instance.transform.parent = transform;
	}
}
