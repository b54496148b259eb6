/*
 * Runs a second boss as a timed state machine in Update: phase selects an attack pattern and time
 * marks when it began, so each branch compares elapsed seconds with fixed windows. After a
 * one-time entry slide, each attack phase eases toward nextPosition, lights a charger, fires
 * through the bulletPool object's FireBullet, and has a branch that draws the next phase from 1 to
 * 3 with a new random destination. Start captures the initial gun and ship rotations, which the
 * spin attack uses for bullet direction and recovery.
 */
using System;
using UnityEngine;

public class boss3movement : MonoBehaviour
{
	private int phase;
	
	/// <summary>
	/// Guns 0 and 1 fire during the spin in phase 1; gun 2 aims at the player in phases 2 and 3.
	/// </summary>
	public Transform[] guns;
	/// <summary>
	/// Charger 0 and 1 light in phase 1, charger 2 in phases 2 and 3.
	/// </summary>
	public Transform[] charger;
	/// <summary>
	/// bullet[0] feeds the spin volleys and sweeps, bullet[1] the aimed single shots of phase 2.
	/// </summary>
	public int[] bullet;
	
	private Vector3 nextPosition;
	private Quaternion randomRotation;
	
	/// <summary>
	/// Taken from guns[0] at Start; spin volleys use it so bullet direction does not follow the
	/// spinning ship.
	/// </summary>
	private Quaternion startingRotation;
	private Quaternion savedShipRotation;
	/// <summary>
	/// Yaw of gun 2 after its latest aim, used as the centre of each sweep.
	/// </summary>
	private float savedGunRotation;
	
	private float time;
	private float tParam;
	private float tParam2;
	
	private float lastFire;
	
	// Use this for initialization
	void Start ()
	{
		phase = 0;
		
		tParam = 0;
		lastFire = 0;
		
		startingRotation = guns[0].rotation;
		savedShipRotation = transform.rotation;
		
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(phase == 0)
		{
			// Accumulates frame time so z goes from 0 to -5 over about one second.
			tParam += Time.deltaTime;
			transform.position = new Vector3(0f, 1.2f, Mathf.Lerp(0, -5, tParam));
			if (Time.time - time >= 1)
			{
				phase = 1;
				tParam = 0;
				tParam2 = 0;
				
				time = Time.time;
				
				// Setting the destination to the current position means the first phase 1 approach
				// has nowhere to move.
				nextPosition = transform.position;
			}
		}
		else if (phase == 1)
		{
			if (Time.time - time < 1.5f)
			{
				// Fixed factor 0.02 per frame from the current position, so progress depends on
				// frame rate: at 60 fps the 90 frames leave about 0.98^90, roughly 16% of the gap.
				transform.position = Vector3.Lerp (transform.position, nextPosition, 4.0f * 0.005f); 
			}
			
			if (Time.time - time >= 1.5 && Time.time - time < 3.5f)
			{
				charger[0].active = true;
				charger[1].active = true;
			}
			
			if (Time.time - time >= 3.5 && Time.time - time < 5.5f)
			{
				charger[0].active = false;
				charger[1].active = false;
				// Rotate works in local space by default; 500 degrees per second over 2 s is about
				// 1000 degrees of spin.
				transform.Rotate(Vector3.forward * 500 * Time.deltaTime);
				// At most one volley of two bullets per 0.1 s.
				if(Time.time - lastFire >= 0.1f){
					GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[0], guns[0].position, startingRotation);
					GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[0], guns[1].position, startingRotation);
					
					lastFire = Time.time;
				}
			}
			else if (Time.time - time >= 5.5f && Time.time - time < 6.0f)
			{
				// Each frame covers a fraction 5 times deltaTime of the remaining angle back
				// toward the rotation saved at Start.
				transform.rotation = Quaternion.Lerp(transform.rotation, savedShipRotation, Time.deltaTime * 5);
			}
			else if (Time.time - time >= 6)
			{
				phase = UnityEngine.Random.Range(1, 4);
				
				time = Time.time;
				
				// x between -7.2 and 7.2, y fixed at 1.2, z between -8 and -5.2; tParam is not
				// reset here, and phase 3 clears it itself.
				nextPosition=new Vector3(UnityEngine.Random.Range(-7.2f,7.2f),1.2f,UnityEngine.Random.Range(-5.2f,-8f));
			}
		}
		else if (phase == 2)
		{
			if (Time.time - time < 1.5f)
			{
				transform.position = Vector3.Lerp(transform.position, nextPosition, 4.0f * 0.005f);
			}
			else if (Time.time - time >= 1.5f && Time.time - time < 3.5f)
			{
				charger[2].active = true;
				
				// Looks up the object tagged Player every frame, so the gun tracks it during the
				// charge.
				guns[2].LookAt(GameObject.FindGameObjectWithTag("Player").transform);
			}
			else if (Time.time - time >= 3.5f && Time.time - time < 3.7f)
			{
				charger[2].active = false;
				
				// No lastFire check here, so a shot leaves on every frame of the 0.2 s window,
				// about 12 shots at 60 fps.
				GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[1], guns[2].position, guns[2].rotation);
			}
			else if (Time.time - time >= 3.7f && Time.time - time < 4.1f)
			{
				guns[2].LookAt(GameObject.FindGameObjectWithTag("Player").transform);
			}
			else if (Time.time - time >= 4.1f && Time.time - time < 4.3f)
			{
				GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[1], guns[2].position, guns[2].rotation);
			}
			else if (Time.time - time >= 4.3f && Time.time - time < 4.7f)
			{
				guns[2].LookAt(GameObject.FindGameObjectWithTag("Player").transform);
			}
			else if (Time.time - time >= 4.7f && Time.time - time < 4.9f)
			{
				GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[1], guns[2].position, guns[2].rotation);
			}
			else if (Time.time >= 4.9f)
			{
				phase = UnityEngine.Random.Range(1, 4);
				
				time = Time.time;
				
				nextPosition = new Vector3(UnityEngine.Random.Range(-7.2f,7.2f),1.2f,UnityEngine.Random.Range(-5.2f,-8f));
			}
		}
		
		// A plain if rather than else if, so when phase 2 switches to 3 this frame, phase 3 runs
		// in the same frame with elapsed time near 0.
		if (phase == 3)
		{
			if (Time.time - time < 1.5f)
			{
				transform.position = Vector3.Lerp(transform.position, nextPosition, 4.0f * 0.005f);
			}
			else if (Time.time - time >= 1.5f && Time.time - time < 3.5f)
			{
				charger[2].active = true;
				
				guns[2].LookAt(GameObject.FindGameObjectWithTag("Player").transform);
				
				// Re-read every aiming frame so the sweep centres on the latest aim; tParam is
				// zeroed for the sweep.
				savedGunRotation = guns[2].rotation.eulerAngles.y;
				tParam = 0;
			}
			else if (Time.time - time >= 3.5f && Time.time - time < 3.7f)
			{
				charger[2].active = false;
				
				tParam += Time.deltaTime;
				
				// tParam times 3 reaches about 0.6 in the 0.2 s window, so yaw runs from saved-20
				// to about saved+4; a saved yaw of 90 sweeps 70 to about 94, firing every frame.
				float nextRotation = Mathf.Lerp(savedGunRotation - 20, savedGunRotation + 20, tParam * 3);
				
				Quaternion TempEA = guns[2].rotation;
				Vector3 TempVect = TempEA.eulerAngles;
				TempVect.y = nextRotation;
				TempEA.eulerAngles = TempVect;
				guns[2].rotation = TempEA;
				
				GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[0], guns[2].position, guns[2].rotation);
			}
			else if (Time.time - time >= 3.7f && Time.time - time < 4.1f)
			{
				// Re-aims between sweeps so each burst centres on the player's current position.
				guns[2].LookAt(GameObject.FindGameObjectWithTag("Player").transform);
				
				savedGunRotation = guns[2].rotation.eulerAngles.y;
				tParam = 0;
			}
			else if (Time.time - time >= 4.1f && Time.time - time < 4.3f)
			{
				
				tParam += Time.deltaTime;
				
				float nextRotation = Mathf.Lerp(savedGunRotation - 20, savedGunRotation + 20, tParam * 3);
				
				Quaternion TempEA = guns[2].rotation;
				Vector3 TempVect = TempEA.eulerAngles;
				TempVect.y = nextRotation;
				TempEA.eulerAngles = TempVect;
				guns[2].rotation = TempEA;
				
				GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[0], guns[2].position, guns[2].rotation);
			}
			else if (Time.time - time >= 4.3f && Time.time - time < 4.7f)
			{
				guns[2].LookAt(GameObject.FindGameObjectWithTag("Player").transform);
				
				savedGunRotation = guns[2].rotation.eulerAngles.y;
				tParam = 0;
			}
			else if (Time.time - time >= 4.7f && Time.time - time < 4.9f)
			{
				
				tParam += Time.deltaTime;
				
				float nextRotation = Mathf.Lerp(savedGunRotation - 20, savedGunRotation + 20, tParam * 3);
				
				Quaternion TempEA = guns[2].rotation;
				Vector3 TempVect = TempEA.eulerAngles;
				TempVect.y = nextRotation;
				TempEA.eulerAngles = TempVect;
				guns[2].rotation = TempEA;
				
				GameObject.Find("bulletPool").GetComponent <bulletPool>().FireBullet(bullet[0], guns[2].position, guns[2].rotation);
			}
			else if (Time.time - time >= 4.9f)
			{
				// Draws the next phase and a new destination, restarting the timing.
				phase = UnityEngine.Random.Range(1, 4);
				
				time = Time.time;
				
				nextPosition = new Vector3(UnityEngine.Random.Range(-7.2f,7.2f),1.2f,UnityEngine.Random.Range(-5.2f,-8f));
			}
		}
	}
}
