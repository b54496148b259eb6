using UnityEngine;

/// <summary>
/// Builds a row of inactive bullets per type up front, then fires them from there.
/// </summary>
[System.Serializable]
public class bulletPool : MonoBehaviour
{
	public GameObject[] bullets;
	public int poolRange;
	private GameObject[,] pool;
	
	private int i;
	private int k;
	
	public void Start ()
	{
		pool = new GameObject[bullets.Length, poolRange];
		
		for (i = 0; i < bullets.Length; i++) {
			for(k = 0; k < poolRange; k++) {
				pool[i, k] = Instantiate(bullets[i], Vector3.zero, Quaternion.identity) as GameObject;
				pool[i, k].SetActive(false);
			}
		}
	}
	
	public void FireBullet (int bullet, Vector3 position, Quaternion rotation)
	{
		// Reuses the first inactive bullet of that type. If all are out, nothing is fired.
		for (i = 0; i < poolRange; i++) {
			if (pool[bullet, i].active == false) {
				pool[bullet, i].transform.position = position;
				pool[bullet, i].transform.rotation = rotation;
				pool[bullet, i].SetActive(true);
				break;
			}
		}
	}
}
