/*
 * Each frame, reads the second ship's saved upgrade and skin unlock flags and its selected skin
 * index. It then shows the hull tiers and gun mounts those flags unlock, sets the speed on the
 * object named "spaceship", and paints one texture on all six tier meshes. Start renames the
 * object so that those name lookups, and the one in spaceShipTilt, can find it. No scene name
 * forces parts on here, so what is shown depends on the saved flags alone, and parts are only ever
 * switched on.
 */
using UnityEngine;

[System.Serializable]
public class spaceShip2Loader : MonoBehaviour
{
	/// <summary>
	/// WT1 shows Tier3 and WT2 shows Tier4; together they set the speed.
	/// </summary>
	public bool ss2WT1;
	public bool ss2WT2;
	
	/// <summary>
	/// Skin textures: index 0 is the fallback and indices 1 to 5 pair with ss2S1 to ss2S5, so the
	/// array needs six entries once a higher skin can be applied.
	/// </summary>
	public Texture2D[] skins;
	/// <summary>
	/// GT1, GT2 and GT3 each show a hull tier and its gun pair: Tier1 with T1, Tier2 with T2, Tier5
	/// with T5.
	/// </summary>
	public bool ss2GT1;
	public bool ss2GT2;
	public bool ss2GT3;
	
	public bool ss2S1;
	public bool ss2S2;
	public bool ss2S3;
	public bool ss2S4;
	public bool ss2S5;
	
	/// <summary>
	/// Chosen skin number, applied only while its matching unlock flag is true.
	/// </summary>
	public int sellectedSS2Skin;
	
	
	public void Start ()
	{
		gameObject.name = "spaceship";
	}
	
	public void Update ()
	{
		// Reread every frame from saved preferences, so saved changes show on the next Update;
		// missing keys read as false and a missing skin index as 0.
		ss2WT1 = PlayerPrefsX.GetBool("ss2WT1", false);
		ss2WT2 = PlayerPrefsX.GetBool("ss2WT2", false);
		
		ss2GT1 = PlayerPrefsX.GetBool("ss2GT1", false);
		ss2GT2 = PlayerPrefsX.GetBool("ss2GT2", false);
		ss2GT3 = PlayerPrefsX.GetBool("ss2GT3", false);
		
		ss2S1 = PlayerPrefsX.GetBool("ss2S1", false);
		ss2S2 = PlayerPrefsX.GetBool("ss2S2", false);
		ss2S3 = PlayerPrefsX.GetBool("ss2S3", false);
		ss2S4 = PlayerPrefsX.GetBool("ss2S4", false);
		ss2S5 = PlayerPrefsX.GetBool("ss2S5", false);
		
		sellectedSS2Skin = PlayerPrefs.GetInt("sellectedSS2Skin", 0);
		
		if(ss2WT1) {
			transform.Find("Grouped/Tier3").gameObject.SetActive(true);
		} 
		
		if(ss2WT2) {
			transform.Find("Grouped/Tier4").gameObject.SetActive(true);
		}  
		
		if(ss2GT1) {
			transform.Find("Grouped/Tier1").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T1").gameObject.SetActive(true);
	
			transform.Find("Grouped/guns/T1/left").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T1/right").gameObject.SetActive(true);
		}
		
		if(ss2GT2) {
			transform.Find("Grouped/Tier2").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T2").gameObject.SetActive(true);
			
			transform.Find("Grouped/guns/T2/left").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T2/right").gameObject.SetActive(true);
		} 
		
		if(ss2GT3) {
			transform.Find("Grouped/Tier5").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T5").gameObject.SetActive(true);
			
			transform.Find("Grouped/guns/T5/left").gameObject.SetActive(true);
			transform.Find("Grouped/guns/T5/right").gameObject.SetActive(true);
		}
		
		
		// Speed is 8 with WT1 alone and 12 with both; with WT1 false, neither branch runs and the
		// speed is left as it was, 6 from the spaceShipMovement constructor unless set elsewhere.
		if(ss2WT1 && !ss2WT2) {
			GameObject.Find("spaceship").GetComponent<spaceShipMovement>().speed = 8;
		}
		else if(ss2WT1 && ss2WT2) {
			GameObject.Find("spaceship").GetComponent<spaceShipMovement>().speed = 12;
		}
		
		// Example: sellectedSS2Skin 2 with ss2S2 true uses skins[2] on Tier0 to Tier5, while the
		// same index still locked, or any value outside 1 to 5, uses skins[0]. Inactive tiers are
		// painted as well.
		if(sellectedSS2Skin == 1 && ss2S1) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[1];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[1];
		}
		else if(sellectedSS2Skin == 2 && ss2S2) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[2];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[2];
		} 
		else if(sellectedSS2Skin == 3 && ss2S3) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[3];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[3];
		} 
		else if(sellectedSS2Skin == 4 && ss2S4) {
			
			transform.Find("Grouped/Tier0").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier1").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier2").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier3").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier4").renderer.material.mainTexture = skins[4];
			transform.Find("Grouped/Tier5").renderer.material.mainTexture = skins[4];
		} 
		else if(sellectedSS2Skin == 5 && ss2S5){
			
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
