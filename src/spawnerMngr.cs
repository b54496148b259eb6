/*
 * Spawns enemies in timed waves from a pool built in Start, so play reuses existing objects
 * instead of creating new ones. Update picks an enemy type, a spawner and a wave size, then
 * activates one enemy, or a three-enemy squad, every spawnRate seconds until the wave is spent.
 * The counters i and k are fields shared by Start and ActivateEnemies.
 */
using UnityEngine;

[System.Serializable]
public class spawnerMngr : MonoBehaviour
{
	public Transform[] spawners;
	public GameObject[,] spawnPool;
	public int spawnersRange;
	public float spawnRate;
	public float spawnDelay;
	private int spawnAmount;
	public int spawnAmountMin;
	public int spawnAmountMax;
	public GameObject[] enemies;
	public int spawnPoolRange;
	public bool squads;
	public int enemiesRangeMin;
	public int enemiesRangeMax;
	private int enemiesRandomNum;
	
	private float lastSpawn;
	private int spawnerRandomNum;
	
	private int i;
	private int k;
	
	
	public void Start ()
	{
		lastSpawn = Time.time;
		
		
		// One row per enemy type from 0 to enemiesRangeMax-1, each holding spawnPoolRange inactive
		// copies, so enemies needs at least enemiesRangeMax entries.
		spawnPool = new GameObject[enemiesRangeMax, spawnPoolRange];
		
		
		    for (i = 0; i < enemiesRangeMax; i++) {
		        for(k = 0; k < spawnPoolRange; k++) {
		            spawnPool[i, k] = Instantiate(enemies[i], Vector3.zero, Quaternion.identity) as GameObject;
		            spawnPool[i, k].SetActive(false);
		        }
		    }
	}
	
	public void ActivateEnemies (int enemyType, Vector3 position, Quaternion rotation)
	{
		
		
		// Reuses the first inactive copy of that type and resets its health from the prefab's
		// second child; if all copies are active, the call does nothing.
		for (i = 0; i < spawnPoolRange; i++) {
	        if (spawnPool[enemyType, i].active == false) {
	            spawnPool[enemyType, i].transform.position = position;
	            spawnPool[enemyType, i].transform.rotation = rotation;
	            spawnPool[enemyType, i].transform.GetChild(1).GetComponent<enemieHealth>().health = enemies[enemyType].transform.GetChild(1).GetComponent<enemieHealth>().health;
	            spawnPool[enemyType, i].SetActive(true);
	            break;
	            }
	    }
	}
	
	public void Update ()
	{
		if (Time.time < lastSpawn + spawnRate) return;
	    // Picking a wave takes its own frame and spawns nothing, and spawnDelay is measured from
	    // the previous wave's last spawn. Integer Random.Range excludes its maximum, so neither
	    // enemiesRangeMax nor spawnAmountMax is ever drawn.
	    if (spawnAmount == 0) {
	        if (Time.time < lastSpawn + spawnDelay) return;
	        enemiesRandomNum = Random.Range(enemiesRangeMin, enemiesRangeMax);
	        spawnerRandomNum = Random.Range(0, spawnersRange);
	        spawnAmount = Random.Range(spawnAmountMin, spawnAmountMax);
	    }
	    else if (spawnAmount != 0) {
	        if(!squads) ActivateEnemies(enemiesRandomNum, spawners[spawnerRandomNum].position, spawners[spawnerRandomNum].rotation);
	        else {
	        ActivateEnemies(enemiesRandomNum, spawners[spawnerRandomNum].position, spawners[spawnerRandomNum].rotation);
	        // The squad's other two members sit at offsets (-1,0,+1) and (+1,0,+1) from the
	        // spawner.
	        ActivateEnemies(enemiesRandomNum, spawners[spawnerRandomNum].position - new Vector3(1, 0, -1), spawners[spawnerRandomNum].rotation);
	        ActivateEnemies(enemiesRandomNum, spawners[spawnerRandomNum].position + new Vector3(1, 0, 1), spawners[spawnerRandomNum].rotation);
	        }
	        lastSpawn = Time.time;
	        spawnAmount--;
	    }
	}
}
