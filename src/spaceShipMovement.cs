/*
 * Moves the ship on the horizontal plane, through its CharacterController, toward the point under
 * the mouse while Fire1 is held, until the pauseMenu on Main Camera reports a win. After that it
 * raises a shield once and drifts forward ever faster.
 */
using UnityEngine;

[System.Serializable]
public class spaceShipMovement : MonoBehaviour
{
	public Vector3 goalPosition;
	public Vector3 moveDirection;
	public float speed; 
	private bool won;
	private float acceleration;
	
	
	public spaceShipMovement ()
	{
	speed = 6;
	}
	
	public void Start ()
	{
		goalPosition.z = transform.position.z;
		goalPosition.y = transform.position.y;
		won = false;
		acceleration = 0;
	}
	
	public void Update ()
	{	
		CharacterController chara = GetComponent<CharacterController>();
		
		if(!GameObject.Find("Main Camera").gameObject.GetComponent<pauseMenu>().won) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
			if(Input.GetButton("Fire1")) {
				if(Physics.Raycast(ray, out hit, 100)) {
					goalPosition = new Vector3(hit.point.x, transform.position.y, hit.point.z);
				}
			}
			else {
				goalPosition = transform.position;
			}
			
			// The ship stops within 0.1 units horizontally; otherwise it moves at speed units per
			// second, for example (8,0,0) times deltaTime per frame at speed 8.
			if (!(Vector3.Distance(new Vector3(goalPosition.x, 0, goalPosition.z), new Vector3(transform.position.x, 0, transform.position.z)) <= 0.1f)) {
				moveDirection = new Vector3(goalPosition.x - transform.position.x, 0, goalPosition.z - transform.position.z);
				
				moveDirection.Normalize(); 
				moveDirection *= speed;

			}
			else {
				moveDirection = Vector3.zero;
			}
			
			
			chara.Move(moveDirection*Time.deltaTime);
		}
		else {
			if(!won){
				gameObject.GetComponentInChildren<shieldGenerator>().instShield();
				won = true;
				moveDirection = Vector3.zero;
			}
			
			// After the win the step is not scaled by deltaTime: after one second, acceleration is
			// 1, so the ship moves 0.2 units each frame.
			acceleration += Time.deltaTime;
			moveDirection = Vector3.forward * acceleration * 0.2f;
			chara.Move(moveDirection);
		}
	}
}
