/*
 * Only stores an integer health; Scenes gives each boss 1000 and each enemy core 10.
 */
using UnityEngine;

[System.Serializable]
public class enemieHealth : MonoBehaviour
{
	public int health;
}
