/*
 * Drives a boss through a timed state machine held in phase: an entry slide, then attack phases 1
 * to 4 that each return to the pause state 1429, which picks the next attack at random. Each
 * Update compares elapsed time since the value in time against fixed thresholds. Every phase
 * change resets time and tParam, so the next state's timers and rotation blends start from zero.
 * Attacks light charger objects while turning toward the player, then either fire spread bullets
 * through the scene object named bulletPool or enable flattened beam objects.
 */
using UnityEngine;

[System.Serializable]
public class boss5movement : MonoBehaviour
{
  /// <summary>
  /// 0 is the entry slide, 1 to 4 are attacks and 1429 is the pause between attacks; any other
  /// value makes Update do nothing.
  /// </summary>
  private int phase;
  public Transform[] guns;
  /// <summary>
  /// Phases 1 and 3 use elements 0 to 3 and phases 2 and 4 use elements 4 to 7, so at least eight
  /// are needed; guns and beam are indexed 0 to 3.
  /// </summary>
  public Transform[] charger;
  public Transform[] beam;
  /// <summary>
  /// Only element 1 is read, as the first argument of every FireBullet call.
  /// </summary>
  public int[] bullet;
  public Transform bomb;
  
  /// <summary>
  /// Destination for the glide during the 1429 pause and during the charge of phases 2 and 4; it is
  /// chosen when an attack ends.
  /// </summary>
  private Vector3 nextPosition;
  private Quaternion startingRotation;
  /// <summary>
  /// Time.time when the current phase began; every branch measures elapsed time against it.
  /// </summary>
  private float time;
  /// <summary>
  /// Blend factor for the entry slide and the rotation Lerps, grown by deltaTime each frame; Lerp
  /// clamps it, so once it passes 1 the blend is a full snap.
  /// </summary>
  private float tParam;
  private float tParam2;
  private float lastFire;

  private int i;
  /// <summary>
  /// Assigned only in phases 1 and 3; phase 0 always hands over to phase 1, so it is set before
  /// 1429, 2 or 4 read it.
  /// </summary>
  private Transform target;
  private Vector3 relativePos;
  private Quaternion tempRot;
  
  private Quaternion randomRot;

  public void Start()
  {
    phase = 0;
    tParam = 0;
    lastFire = 0;
    // Starts the 2 s clock for the entry slide.
    time = Time.time;
    startingRotation = transform.rotation;
  }
  
  public void Update()
  {
    if (phase == 0)
    {
      tParam += Time.deltaTime;
      // Slides z from 0 to -7 over the first second, with x pinned at 0; for example, after 0.25 s
      // z is -1.75, and from 1 s on it holds at -7.
      transform.position = new Vector3(0, transform.position.y, Mathf.Lerp(0, -7, tParam));
      // After 2 s this always hands over to phase 1, the first attack.
      if(Time.time - time >= 2f)
      {
        phase = 1;
        tParam = 0;
        tParam2 = 0;
        time = Time.time;
        nextPosition = transform.position;
      }
    }
    else if (phase == 1429)
    {
      // Looks up the child named boss every frame and cross-fades its legacy Animation to the
      // named clip over 0.2 s.
      transform.Find("boss").animation.CrossFade("Idle", 0.2f);
      if (Time.time - time < 1.5f)
      {
        // A fixed 0.9 percent step per frame, so the glide depends on frame rate: at 60 fps the 90
        // frames of the 1.5 s pause cover about 56 percent of the way to nextPosition.
        transform.position = Vector3.Lerp(transform.position, nextPosition, 0.009f);
        relativePos = target.position - transform.position;
        tempRot = Quaternion.LookRotation(relativePos);
        Vector3 tempEuler = tempRot.eulerAngles;
        // Keeps the look-at pitch but turns the yaw 180 degrees, so the transform's back, not its
        // forward axis, faces the target.
        tempEuler.y = Quaternion.LookRotation(relativePos).eulerAngles.y - 180;
        tempRot.eulerAngles = tempEuler;
        // Each frame blends from the already blended rotation, so the turn closes in faster than
        // tParam alone suggests.
        transform.rotation = Quaternion.Lerp(transform.rotation, tempRot, tParam);
        tParam += Time.deltaTime; 
      }
      else if(Time.time - time >= 1.5f)
      {
        // Integer Random.Range excludes the maximum, so this picks one of attacks 1 to 4.
        phase = Random.Range(1, 5);
        tParam = 0;
        tParam2 = 0;
        time = Time.time;
      }
    }
    else if (phase == 1)
    {
      transform.Find("boss").animation.CrossFade("Attack1", 0.2f);
      // Refreshed every frame of this phase, so the aim follows the player's current position.
      target = GameObject.FindGameObjectWithTag("Player").transform;
      // First half second: show chargers 0 to 3 and turn toward the player.
      if(Time.time - time < 0.5f)
      {
        charger[0].gameObject.SetActive(true);
        charger[1].gameObject.SetActive(true);
        charger[2].gameObject.SetActive(true);
        charger[3].gameObject.SetActive(true);
        relativePos = target.position - transform.position;
        tempRot = Quaternion.LookRotation(relativePos);
        Vector3 tempEuler = tempRot.eulerAngles;
        tempEuler.y = Quaternion.LookRotation(relativePos).eulerAngles.y - 180;
        tempRot.eulerAngles = tempEuler;
        transform.rotation = Quaternion.Lerp(transform.rotation, tempRot, tParam);
        tParam += Time.deltaTime; 
      }
      else if (Time.time - time >= 0.5f && Time.time - time < 0.58f || Time.time - time >= 1.5f && Time.time - time < 1.58f || Time.time - time >= 2.5f && Time.time - time < 2.58f)
      {
        charger[0].gameObject.SetActive(false);
        charger[1].gameObject.SetActive(false);
        charger[2].gameObject.SetActive(false);
        charger[3].gameObject.SetActive(false);
        Vector3 randomEuler;
        randomRot = guns[0].rotation;
        randomEuler = randomRot.eulerAngles;
        // Picks a yaw within 10 degrees either side of the gun's own; eulerAngles.y lies in 0 to
        // 360, so a gun at 355 gives 345 to 365, which the setter wraps.
        randomEuler.y = Random.Range(guns[0].rotation.eulerAngles.y - 10, guns[0].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        // Clearing roll and then pitch leaves a flat, yaw-only rotation for the bullet.
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        // Spawns at the gun's x and z but at a fixed height of 1.2; the same steps repeat for guns
        // 1 to 3.
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[0].transform.position.x, 1.2f, guns[0].transform.position.z), randomRot);
        randomRot = guns[1].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[1].rotation.eulerAngles.y - 10, guns[1].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[1].transform.position.x, 1.2f, guns[1].transform.position.z), randomRot);
        randomRot = guns[2].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[2].rotation.eulerAngles.y - 10, guns[2].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[2].transform.position.x, 1.2f, guns[2].transform.position.z), randomRot);
        randomRot = guns[3].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[3].rotation.eulerAngles.y - 10, guns[3].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[3].transform.position.x, 1.2f, guns[3].transform.position.z), randomRot);
      }
      else if(Time.time - time >= 2.52f)
      {
        phase = 1429;
        tParam = 0;
        tParam2 = 0;
        time = Time.time;
        // Integer ranges give x from -6 to 5 and z of -7 or -6; the next 1429 pause and the next
        // phase 2 or 4 charge glide toward this spot.
        nextPosition = new Vector3(Random.Range(-6, 6), transform.position.y, Random.Range(-7, -5));
      }
    }
    else if (phase == 2)
    {
      transform.Find("boss").animation.CrossFade("Attack2", 0.2f);
      if(Time.time - time < 0.5f)
      {
        charger[4].gameObject.SetActive(true);
        charger[5].gameObject.SetActive(true);
        charger[6].gameObject.SetActive(true);
        charger[7].gameObject.SetActive(true);
        // Reads the target left by an earlier phase 1 or 3; this phase does not refresh it.
        relativePos = target.position - transform.position;
        // At 0.03 per frame and 60 fps, the 30 frames of this window close about 60 percent of the
        // remaining distance to nextPosition.
        transform.position = Vector3.Lerp(transform.position, nextPosition, 0.03f);
        tempRot = Quaternion.LookRotation(relativePos);
        Vector3 tempEuler = tempRot.eulerAngles;
        tempEuler.y = Quaternion.LookRotation(relativePos).eulerAngles.y - 180;
        tempRot.eulerAngles = tempEuler;
        transform.rotation = Quaternion.Lerp(transform.rotation, tempRot, tParam);
        tParam += Time.deltaTime;  
      }
      else if (Time.time - time >= 0.5f && Time.time - time < 3)
      {
        charger[4].gameObject.SetActive(false);
        charger[5].gameObject.SetActive(false);
        charger[6].gameObject.SetActive(false);
        charger[7].gameObject.SetActive(false);
        beam[0].gameObject.SetActive(true);
        beam[1].gameObject.SetActive(true);
        beam[2].gameObject.SetActive(true);
        beam[3].gameObject.SetActive(true);
        Quaternion beamRot;
        Vector3 beamEuler;
        beamRot = beam[0].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        // Each beam keeps only its yaw: pitch is cleared in this block and roll in the next,
        // reapplied every frame while the boss turns.
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[0].transform.rotation = beamRot;
        beamRot = beam[1].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[1].transform.rotation = beamRot;
        beamRot = beam[2].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[2].transform.rotation = beamRot;
        beamRot = beam[3].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[3].transform.rotation = beamRot;
        beamRot = beam[0].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[0].transform.rotation = beamRot;
        beamRot = beam[1].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[1].transform.rotation = beamRot;
        beamRot = beam[2].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[2].transform.rotation = beamRot;
        beamRot = beam[3].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[3].transform.rotation = beamRot;
        Quaternion bossRot = transform.rotation;
        // Adds to the raw y component of the quaternion, not to an Euler angle, so this slow spin
        // while the beams fire is not measured in degrees per second.
        bossRot.y = transform.rotation.y + Time.deltaTime * 0.2f;
        transform.rotation = bossRot;
      }
      else if (Time.time >= 3)
      {
        // Only the exit branches of phases 2 and 4 switch the beams off.
        beam[0].gameObject.SetActive(false);
        beam[1].gameObject.SetActive(false);
        beam[2].gameObject.SetActive(false);
        beam[3].gameObject.SetActive(false);
        phase = 1429;
        tParam = 0;
        tParam2 = 0;
        time = Time.time;
        nextPosition = new Vector3(Random.Range(-6, 6), transform.position.y, Random.Range(-7, -5));
      }
    }
    else if (phase == 3)
    {
      // Same pattern as phase 1, but with a 0.6 s aim and two windows, at 0.6 and 2.1 s.
      transform.Find("boss").animation.CrossFade("Attack3", 0.2f);
      target = GameObject.FindGameObjectWithTag("Player").transform;
      if(Time.time - time < 0.6f)
      {
        charger[0].gameObject.SetActive(true);
        charger[1].gameObject.SetActive(true);
        charger[2].gameObject.SetActive(true);
        charger[3].gameObject.SetActive(true);
        relativePos = target.position - transform.position;
        tempRot = Quaternion.LookRotation(relativePos);
        Vector3 tempEuler = tempRot.eulerAngles;
        tempEuler.y = Quaternion.LookRotation(relativePos).eulerAngles.y - 180;
        tempRot.eulerAngles = tempEuler;
        transform.rotation = Quaternion.Lerp(transform.rotation, tempRot, tParam);
        tParam += Time.deltaTime; 
      }
      else if (Time.time - time >= 0.6f && Time.time - time < 0.68f || Time.time - time >= 2.1f && Time.time - time < 2.18f)
      {
        charger[0].gameObject.SetActive(false);
        charger[1].gameObject.SetActive(false);
        charger[2].gameObject.SetActive(false);
        charger[3].gameObject.SetActive(false);
        Vector3 randomEuler;
        randomRot = guns[0].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[0].rotation.eulerAngles.y - 10, guns[0].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[0].transform.position.x, 1.2f, guns[0].transform.position.z), randomRot);
        randomRot = guns[1].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[1].rotation.eulerAngles.y - 10, guns[1].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[1].transform.position.x, 1.2f, guns[1].transform.position.z), randomRot);
        randomRot = guns[2].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[2].rotation.eulerAngles.y - 10, guns[2].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[2].transform.position.x, 1.2f, guns[2].transform.position.z), randomRot);
        randomRot = guns[3].rotation;
        randomEuler = randomRot.eulerAngles;
        randomEuler.y = Random.Range(guns[3].rotation.eulerAngles.y - 10, guns[3].rotation.eulerAngles.y + 10);
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.z = 0;
        randomRot.eulerAngles = randomEuler;
        randomEuler = randomRot.eulerAngles;
        randomEuler.x = 0;
        randomRot.eulerAngles = randomEuler;
        GameObject.Find("bulletPool").GetComponent<bulletPool>().FireBullet(bullet[1], new Vector3(guns[3].transform.position.x, 1.2f, guns[3].transform.position.z), randomRot);
      }
      else if(Time.time - time >= 2.52f)
      {
        phase = 1429;
        tParam = 0;
        tParam2 = 0;
        time = Time.time;
        nextPosition = new Vector3(Random.Range(-6, 6), transform.position.y, Random.Range(-7, -5));
      }
    }
    else if (phase == 4)
    {
      // Repeats phase 2 except that the boss is not spun while the beams are on.
      transform.Find("boss").animation.CrossFade("Attack4", 0.2f);
      if(Time.time - time < 0.5f)
      {
        charger[4].gameObject.SetActive(true);
        charger[5].gameObject.SetActive(true);
        charger[6].gameObject.SetActive(true);
        charger[7].gameObject.SetActive(true);
        relativePos = target.position - transform.position;
        transform.position = Vector3.Lerp(transform.position, nextPosition, 0.03f);
        tempRot = Quaternion.LookRotation(relativePos);
        Vector3 tempEuler = tempRot.eulerAngles;
        tempEuler.y = Quaternion.LookRotation(relativePos).eulerAngles.y - 180;
        tempRot.eulerAngles = tempEuler;
        transform.rotation = Quaternion.Lerp(transform.rotation, tempRot, tParam);
        tParam += Time.deltaTime;  
      }
      else if (Time.time - time >= 0.5f && Time.time - time < 3)
      {
        charger[4].gameObject.SetActive(false);
        charger[5].gameObject.SetActive(false);
        charger[6].gameObject.SetActive(false);
        charger[7].gameObject.SetActive(false);
        beam[0].gameObject.SetActive(true);
        beam[1].gameObject.SetActive(true);
        beam[2].gameObject.SetActive(true);
        beam[3].gameObject.SetActive(true);
        Quaternion beamRot;
        Vector3 beamEuler;
        beamRot = beam[0].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[0].transform.rotation = beamRot;
        beamRot = beam[1].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[1].transform.rotation = beamRot;
        beamRot = beam[2].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[2].transform.rotation = beamRot;
        beamRot = beam[3].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.x = 0;
        beamRot.eulerAngles = beamEuler;
        beam[3].transform.rotation = beamRot;
        beamRot = beam[0].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[0].transform.rotation = beamRot;
        beamRot = beam[1].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[1].transform.rotation = beamRot;
        beamRot = beam[2].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[2].transform.rotation = beamRot;
        beamRot = beam[3].transform.rotation;
        beamEuler = beamRot.eulerAngles;
        beamEuler.z = 0;
        beamRot.eulerAngles = beamEuler;
        beam[3].transform.rotation = beamRot;
      }
      else if (Time.time >= 3)
      {
        beam[0].gameObject.SetActive(false);
        beam[1].gameObject.SetActive(false);
        beam[2].gameObject.SetActive(false);
        beam[3].gameObject.SetActive(false);
        // Back to the pause, which will choose the next attack.
        phase = 1429;
        tParam = 0;
        tParam2 = 0;
        time = Time.time;
        nextPosition = new Vector3(Random.Range(-6, 6), transform.position.y, Random.Range(-7, -5));
      }
    }
  }
}
