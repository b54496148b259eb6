/*
 * Each frame, reads the first ship's saved upgrade and skin unlock flags and its selected skin
 * index. It then shows the hull tiers and gun mounts those flags unlock, sets the speed on the
 * object named "spaceship", and paints one texture on all six tier meshes. Start renames the
 * object so that those name lookups, and the one in spaceShipTilt, can find it. In the scene named
 * GalagaEngine, every tier and gun is shown and speed is 10, whatever the saved flags say. Parts
 * are only ever switched on here, so a part once shown stays shown.
 */
using UnityEngine;

[System.Serializable]
public class spaceShip1Loader : MonoBehaviour
{
	
	/// <summary>
	/// Saved flags that Update reads: WT1 shows Tier3 and WT2 shows Tier4, and together they pick
	/// the speed.
	/// </summary>
	public bool ss1WT1;
	public bool ss1WT2;
	
	/// <summary>
	/// Textures indexed by skin number: entry 0 is the fallback, and entries 1 to 5 pair with ss1S1
	/// to ss1S5, so six entries are needed once a higher skin can be applied.
	/// </summary>
	public Texture2D[] skins;
	/// <summary>
	/// Each GT flag shows one hull tier plus its left and right gun mounts: GT1 with Tier1 and T1,
	/// GT2 with Tier2 and T2, GT3 with Tier5 and T5.
	/// </summary>
	public bool ss1GT1;
	public bool ss1GT2;
	public bool ss1GT3;
	
	public bool ss1S1;
	public bool ss1S2;
	public bool ss1S3;
	public bool ss1S4;
	public bool ss1S5;
	
	/// <summary>
	/// Chosen skin number, applied only while its matching unlock flag is true.
	/// </summary>
	public int sellectedSS1Skin;
	
	public void Start ()
	{
		gameObject.name = "spaceship";
	}
	
	public void Update ()
	{
		// Flags are reread from saved preferences every frame, so a change saved elsewhere shows
		// on the next Update; a missing key reads as false and a missing skin index as 0.
		this.ss1WT1 = PlayerPrefsX.GetBool("ss1WT1", false);
		this.ss1WT2 = PlayerPrefsX.GetBool("ss1WT2", false);
		
		ss1GT1 = PlayerPrefsX.GetBool("ss1GT1", false);
		ss1GT2 = PlayerPrefsX.GetBool("ss1GT2", false);
		ss1GT3 = PlayerPrefsX.GetBool("ss1GT3", false);
		
		ss1S1 = PlayerPrefsX.GetBool("ss1S1", false);
		ss1S2 = PlayerPrefsX.GetBool("ss1S2", false);
		ss1S3 = PlayerPrefsX.GetBool("ss1S3", false);
		ss1S4 = PlayerPrefsX.GetBool("ss1S4", false);
		ss1S5 = PlayerPrefsX.GetBool("ss1S5", false);
		
		sellectedSS1Skin = PlayerPrefs.GetInt("sellectedSS1Skin", 0);
		
		if(ss1WT1 || Application.loadedLevelName == "GalagaEngine") {
			transform.Find("Grouped/Tier3").gameObject.SetActive(true);
		} 
		
		if(ss1WT2 || Application.loadedLevelName == "GalagaEngine") {
			transform.Find("Grouped/Tier4").gameObject.SetActive(true);
		}  
		
		if(ss1GT1 || Application.loadedLevelName == "GalagaEngine") {
			transform.Find("Grouped/Tier1").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T1").gameObject.SetActive(true);
	
			transform.Find("Grouped/guns/T1/left").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T1/right").gameObject.SetActive(true);
		}
		
		if(ss1GT2 || Application.loadedLevelName == "GalagaEngine") {
			transform.Find("Grouped/Tier2").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T2").gameObject.SetActive(true);
			
			transform.Find("Grouped/guns/T2/left").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T2/right").gameObject.SetActive(true);
		} 
		
		if(ss1GT3 || Application.loadedLevelName == "GalagaEngine") {
			transform.Find("Grouped/Tier5").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T5").gameObject.SetActive(true);
			
			transform.Find("Grouped/guns/T5/left").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T5/right").gameObject.SetActive(true);
		}
		
		
		// Speed is 8 with WT1 alone and 10 with both or in GalagaEngine; outside that scene with
		// WT1 false, neither branch runs and the speed keeps its value, 6 from the
		// spaceShipMovement constructor unless set elsewhere.
		if(ss1WT1 && !ss1WT2 && Application.loadedLevelName != "GalagaEngine") {
			GameObject.Find("spaceship").GetComponent<spaceShipMovement>().speed = 8;
		}
		else if((ss1WT1 && ss1WT2) || Application.loadedLevelName == "GalagaEngine") {
			GameObject.Find("spaceship").GetComponent<spaceShipMovement>().speed = 10;
		}
		
		// Example: sellectedSS1Skin 3 with ss1S3 true paints skins[3] on Tier0 to Tier5, while 3
		// with ss1S3 false, or any value outside 1 to 5, falls through to skins[0]. Inactive tiers
		// get the texture too, so they already match when switched on.
		if(sellectedSS1Skin == 1 && ss1S1) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[1];
		}
		else if(sellectedSS1Skin == 2 && ss1S2) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[2];
		} 
		else if(sellectedSS1Skin == 3 && ss1S3) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[3];
		} 
		else if(sellectedSS1Skin == 4 && ss1S4) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[4];
		} 
		else if(sellectedSS1Skin == 5 && ss1S5){
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[5];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[5];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[5];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[5];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[5];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[5];
		}
		else {
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[0];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[0];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[0];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[0];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[0];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[0];
		}        
	}
}
