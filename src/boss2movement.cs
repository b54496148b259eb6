/*
 * Drives a boss through a timed script of moves, gun sweeps and volleys, run entirely from Update
 * as a state machine keyed on phase. Each phase measures elapsed seconds from the shared time
 * field, finds the window it is in, and writes position and yaw directly on the boss and its gun
 * transforms; tParam and tParam2 carry interpolation progress between frames and are zeroed at
 * every phase change. Phase 0 runs once as an entry slide, phase 1 hands off only to 2 or 3, and
 * those two then choose randomly among 1 to 3. Shots go through the bulletPool object's
 * FireBullet, throttled by lastFire.
 */
using UnityEngine;

public class boss2movement : MonoBehaviour {

	/// <summary>
	/// Current script step: 0 is the entry slide, 1 centres and sweeps, 2 and 3 are mirrored side
	/// attacks that move to x = -8 and x = 8.
	/// </summary>
	private int phase;

	/// <summary>
	/// Elements 0 and 3 are turned on yaw, while 1, 2, 4 and 5 supply firing positions and
	/// rotations, so the array needs at least six entries.
	/// </summary>
	public Transform[] guns;
	public Transform charger;
	/// <summary>
	/// Passed unchanged as the first argument of every FireBullet call.
	/// </summary>
	public int bullet;

	public Transform beam;
	private float nextPosition;
	private Quaternion randomRotation;

	/// <summary>
	/// Time.time when the current phase began; every window bound is measured as Time.time minus
	/// this value.
	/// </summary>
	private float time;
	/// <summary>
	/// Interpolation progress for the Lerps; Mathf.Lerp clamps t to 0..1, so values past 1 hold the
	/// end pose and negative values hold the start pose.
	/// </summary>
	private float tParam;
	private float tParam2;

	/// <summary>
	/// Time.time of the last volley, shared across phases so the 0.1 s spacing carries over between
	/// them.
	/// </summary>
	private float lastFire;

	// Use this for initialization
	void Start () {
		phase = 0;

		tParam = 0;
		lastFire = 0;

		// Entry timing starts here, so the slide in phase 0 begins when the component starts.
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(phase == 0)
		{
			// z runs from 0 to -5 over one second, for example -2.5 after 0.5 s; Lerp clamps, so
			// later frames stay at -5.
			transform.position = new Vector3(0f, 1.2f, Mathf.Lerp(0, -5, Time.time - time));
			if (Time.time - time >= 1)
			{
				phase = 1;
				tParam = 0;
				tParam2 = 0;

				time = Time.time;
			}
		}
		else if(phase == 1)
		{
			if(Time.time - time >= 0.0f && Time.time - time <= 1.5f)
			{
				// Lerps from the current x rather than a fixed start, so each frame closes a
				// fraction tParam2 of the remaining gap; x = 8 with tParam2 = 0.05 moves to 7.6.
				// tParam2 reaches only about 0.15 by 1.5 s, so the boss eases toward centre
				// without necessarily arriving.
				float nextPosition = Mathf.Lerp(transform.position.x, 0f, tParam2);

				Vector3 TempVect = transform.position;
				TempVect.x = nextPosition;		
				transform.position = TempVect;

				tParam2 += Time.deltaTime * 0.1f;
			}
			
			else if(Time.time - time >= 1.5f && Time.time - time <= 4.5f)
			{
				//left
				float nextRotation = Mathf.Lerp(0f, 70f, tParam);
				
				// Only the yaw of the existing rotation is replaced, keeping its x and z Euler
				// angles; the edit goes through a local copy because rotation returns a Quaternion
				// value that must be assigned back.
				Quaternion TempEA = guns[0].rotation;
				Vector3 TempVect = TempEA.eulerAngles;
				TempVect.y = nextRotation;
				TempEA.eulerAngles = TempVect;
				guns[0].rotation = TempEA;

				//right
				float nextRotation2 = Mathf.Lerp(0f, -70f, tParam);
				
				Quaternion TempEA2 = guns[3].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[3].rotation = TempEA2;
				
				// At most one volley of four bullets per 0.1 s.
				if(Time.time - lastFire >= 0.1f){
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[1].position, guns[1].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[2].position, guns[2].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[4].position, guns[4].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[5].position, guns[5].rotation);
					
					lastFire = Time.time;
				}

				// Over the 3 s window tParam climbs to about 1.2; with clamping, the guns reach
				// ±70 after 2.5 s and hold there.
				tParam += Time.deltaTime * 0.4f;
			}
			
			else if(Time.time - time >= 4.5f && Time.time - time <= 7.5f)
			{
				//left
				float nextRotation = Mathf.Lerp(0f, 70f, tParam);
				
				Quaternion TempEA = guns[0].rotation;
				Vector3 TempVect = TempEA.eulerAngles;
				TempVect.y = nextRotation;
				TempEA.eulerAngles = TempVect;
				guns[0].rotation = TempEA;

				//right
				float nextRotation2 = Mathf.Lerp(0f, -70f, tParam);
				
				Quaternion TempEA2 = guns[3].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[3].rotation = TempEA2;
				
				if(Time.time - lastFire >= 0.1f){
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[1].position, guns[1].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[2].position, guns[2].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[4].position, guns[4].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[5].position, guns[5].rotation);
					
					lastFire = Time.time;
				}

				// Counting down at the same rate from about 1.2 brings tParam near 0 by 7.5 s, so
				// the guns hold ±70 for the first 0.5 s and then sweep back to 0.
				tParam -= Time.deltaTime * 0.4f;
			}
			
			else if(Time.time - time >= 7.5f)
			{
				tParam = 0;
				tParam2 = 0;
				
				time = Time.time;
				
				// Integer Random.Range excludes the maximum, giving 2 or 3, so phase 1 never
				// repeats directly.
				phase = Random.Range(2, 4);
			}
		}
		else if(phase == 2)
		{
			if(Time.time - time >= 0.0f && Time.time - time <= 1.5f)
			{
				// Same easing as phase 1 but toward x = -8, with tParam growing 0.1 per second.
				float nextPosition = Mathf.Lerp(transform.position.x, -8f, tParam);
				
				Vector3 TempVect = transform.position;
				TempVect.x = nextPosition;		
				transform.position = TempVect;
				
				tParam += Time.deltaTime * 0.1f;
			}
			else if(Time.time - time >= 1.5f && Time.time - time <= 2.7f)
			{
				charger.active = true;

				//right
				float nextRotation2 = Mathf.Lerp(0f, -80f, tParam2);
				
				Quaternion TempEA2 = guns[3].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[3].rotation = TempEA2;

				//body
				float nextRotation3 = Mathf.Lerp(0f, 10f, tParam2);
				
				Quaternion TempEA3 = transform.rotation;
				Vector3 TempVect3 = TempEA3.eulerAngles;
				TempVect3.y = nextRotation3;
				TempEA3.eulerAngles = TempVect3;
				transform.rotation = TempEA3;

				tParam2 += Time.deltaTime;
				tParam = 0;
			}
			else if(Time.time - time >= 2.7f && Time.time - time <= 6.5f)
			{
				charger.active = false;

				//right
				float nextRotation2 = -80f;
				
				Quaternion TempEA2 = guns[3].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[3].rotation = TempEA2;
				
				//left
				float nextRotation3 = Mathf.Lerp(10, 0f, tParam);
				
				Quaternion TempEA3 = guns[0].rotation;
				Vector3 TempVect3 = TempEA3.eulerAngles;
				TempVect3.y = nextRotation3;
				TempEA3.eulerAngles = TempVect3;
				guns[0].rotation = TempEA3;
				
				//body
				float nextRotation4 = Mathf.Lerp(10f, -72f, tParam);
				
				Quaternion TempEA4 = transform.rotation;
				Vector3 TempVect4 = TempEA4.eulerAngles;
				TempVect4.y = nextRotation4;
				TempEA4.eulerAngles = TempVect4;
				transform.rotation = TempEA4;

				// Set on every frame of the window, while the volley below keeps firing alongside
				// it.
				beam.active = true;

				if(Time.time - lastFire >= 0.1f){
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[1].position, guns[1].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[2].position, guns[2].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[4].position, guns[4].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[5].position, guns[5].rotation);
					
					lastFire = Time.time;
				}
				
				tParam += Time.deltaTime * 0.4f;
				tParam2 = 0;
			}
			else if(Time.time - time >= 6.5f && Time.time - time <= 8.5f)
			{
				beam.active = false;

				//right
				float nextRotation1 = Mathf.Lerp(0f, -80f, tParam);
				
				Quaternion TempEA1 = guns[3].rotation;
				Vector3 TempVect1 = TempEA1.eulerAngles;
				TempVect1.y = nextRotation1;
				TempEA1.eulerAngles = TempVect1;
				guns[3].rotation = TempEA1;

				//left
				float nextRotation2 = Mathf.Lerp(0f, 10f, tParam);
				
				Quaternion TempEA2 = guns[0].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[0].rotation = TempEA2;
				
				//body
				float nextRotation3 = Mathf.Lerp(0f, -72f, tParam);
				
				Quaternion TempEA3 = transform.rotation;
				Vector3 TempVect3 = TempEA3.eulerAngles;
				TempVect3.y = nextRotation3;
				TempEA3.eulerAngles = TempVect3;
				transform.rotation = TempEA3;

				// Falls one per second from about 1.52: poses hold for roughly 0.52 s, return to 0
				// near 8.0 s, then negative values clamp to the start pose.
				tParam -= Time.deltaTime;
			}
			
			else if(Time.time - time >= 8.0f)
			{
				tParam = 0;
				tParam2 = 0;
				
				time = Time.time;
				
				// Picks 1, 2 or 3, so the same side attack can repeat.
				phase = Random.Range(1, 4);
			}
		}
			else if(phase == 3)
			{
			// Mirror of phase 2: moves to x = 8, turns gun 0 instead of gun 3, and flips the signs
			// of every angle.
			if(Time.time - time >= 0.0f && Time.time - time <= 1.5f)
			{
				float nextPosition = Mathf.Lerp(transform.position.x, 8f, tParam);
				
				Vector3 TempVect = transform.position;
				TempVect.x = nextPosition;		
				transform.position = TempVect;
				
				tParam += Time.deltaTime * 0.1f;
			}
			else if(Time.time - time >= 1.5f && Time.time - time <= 2.7f)
			{
				charger.active = true;

				//left
				float nextRotation2 = Mathf.Lerp(0f, 80f, tParam2);
				
				Quaternion TempEA2 = guns[0].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[0].rotation = TempEA2;
				
				//body
				float nextRotation3 = Mathf.Lerp(0f, -10f, tParam2);
				
				Quaternion TempEA3 = transform.rotation;
				Vector3 TempVect3 = TempEA3.eulerAngles;
				TempVect3.y = nextRotation3;
				TempEA3.eulerAngles = TempVect3;
				transform.rotation = TempEA3;
				
				tParam2 += Time.deltaTime;
				tParam = 0;
			}
			else if(Time.time - time >= 2.7f && Time.time - time <= 6.5f)
			{
				charger.active = false;
				
				//left
				float nextRotation2 = 80f;
				
				Quaternion TempEA2 = guns[0].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[0].rotation = TempEA2;
				
				//right
				float nextRotation3 = Mathf.Lerp(-10, 0f, tParam);
				
				Quaternion TempEA3 = guns[3].rotation;
				Vector3 TempVect3 = TempEA3.eulerAngles;
				TempVect3.y = nextRotation3;
				TempEA3.eulerAngles = TempVect3;
				guns[3].rotation = TempEA3;
				
				//body
				float nextRotation4 = Mathf.Lerp(-10f, 72f, tParam);
				
				Quaternion TempEA4 = transform.rotation;
				Vector3 TempVect4 = TempEA4.eulerAngles;
				TempVect4.y = nextRotation4;
				TempEA4.eulerAngles = TempVect4;
				transform.rotation = TempEA4;

				beam.active = true;

				if(Time.time - lastFire >= 0.1f){
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[1].position, guns[1].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[2].position, guns[2].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[4].position, guns[4].rotation);
					GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet, guns[5].position, guns[5].rotation);
					
					lastFire = Time.time;
				}
				
				tParam += Time.deltaTime * 0.4f;
				tParam2 = 0;
			}
			else if(Time.time - time >= 6.5f && Time.time - time <= 8.5f)
			{
				beam.active = false;
				
				//left
				float nextRotation1 = Mathf.Lerp(0f, 80f, tParam);
				
				Quaternion TempEA1 = guns[0].rotation;
				Vector3 TempVect1 = TempEA1.eulerAngles;
				TempVect1.y = nextRotation1;
				TempEA1.eulerAngles = TempVect1;
				guns[0].rotation = TempEA1;
				
				//right
				float nextRotation2 = Mathf.Lerp(0f, -10f, tParam);
				
				Quaternion TempEA2 = guns[3].rotation;
				Vector3 TempVect2 = TempEA2.eulerAngles;
				TempVect2.y = nextRotation2;
				TempEA2.eulerAngles = TempVect2;
				guns[3].rotation = TempEA2;
				
				//body
				float nextRotation3 = Mathf.Lerp(0f, 72f, tParam);
				
				Quaternion TempEA3 = transform.rotation;
				Vector3 TempVect3 = TempEA3.eulerAngles;
				TempVect3.y = nextRotation3;
				TempEA3.eulerAngles = TempVect3;
				transform.rotation = TempEA3;
				
				// Falls one per second back toward 0, holding the clamped end pose at first as in
				// phase 2.
				tParam -= Time.deltaTime;
			}
			
			else if(Time.time - time >= 8.5f)
			{
				tParam = 0;
				tParam2 = 0;
				
				time = Time.time;
				
				// Picks 1, 2 or 3 and restarts timing with both interpolation values cleared.
				phase = Random.Range(1, 4);
			}
		}
	}
}
