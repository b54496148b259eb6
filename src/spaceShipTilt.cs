/*
 * Banks the ship around its z axis to follow the horizontal motion read each frame from the object
 * named "spaceship": -15 degrees when moving toward +x, 15 degrees toward -x, and back to 0 when
 * still.
 */
using UnityEngine;

[System.Serializable]
public class spaceShipTilt : MonoBehaviour
{
	
	public Vector3 moveDirection;
	public float speed;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		moveDirection = GameObject.Find("spaceship").GetComponent<spaceShipMovement>().moveDirection;
		speed = GameObject.Find("spaceship").GetComponent<spaceShipMovement>().speed;
		// Lerp by deltaTime closes a fraction of the remaining angle each frame, easing toward the
		// target rather than snapping to it.
		if(moveDirection.x > 0) transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -15), Time.deltaTime);
		else if(moveDirection.x < 0) transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 15), Time.deltaTime);
		else transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0), Time.deltaTime);
	}
}
