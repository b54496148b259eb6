/*
 * Sets this object's audio volume each frame from saved musicVolume, default 1.
 */
using UnityEngine;

[System.Serializable]
public class menuVolume : MonoBehaviour {

	public void Start () {
	
	}
	
	public void Update () {
		gameObject.audio.volume = PlayerPrefs.GetFloat("musicVolume", 1f);
	}
}
