/*
 * Keeps a menu display of the second spaceship in step with saved PlayerPrefs. Every frame it
 * re-reads the purchase flags, the credit and progress counts and the saved skin choice, shows or
 * hides the Tier1 to Tier5 child objects, and puts one texture on all six Tier children. Start
 * loads the same values once, so the public fields are filled before the first Update. Update
 * works in two passes whose order matters: the saved flags first set each tier's visibility, then
 * the submenu selected on the menugui component of the object named "Main Camera" can force one
 * tier visible and pick a skin to preview. Because nothing is cached, a change saved elsewhere
 * shows on the next frame, and a preview disappears as soon as the submenu changes.
 */
using UnityEngine;

[System.Serializable]
public class menuLoadsSS2 : MonoBehaviour {

	/// <summary>
	/// Progress and the two credit counts are copied from PlayerPrefs in Start and again every
	/// Update; nothing in this class branches on them.
	/// </summary>
	public int gameProgress;
	public int freeCredits;
	public int paidCredits;
	
	/// <summary>
	/// Saved spaceship index and ownership flag are refreshed with the other values, but the tier
	/// and skin display below does not depend on them.
	/// </summary>
	public int selectedSpaceship;
	public bool spaceship2;
	
	/// <summary>
	/// Indexed 0 to 5 below, so the array needs at least six textures; index 0 is the fallback
	/// skin.
	/// </summary>
	public Texture2D[] skins;
	/// <summary>
	/// Saved skin choice; it is honoured only when it is 1 to 5 and the matching ss2S flag is set,
	/// otherwise skins[0] is shown.
	/// </summary>
	public int sellectedSS2Skin;

	
	/// <summary>
	/// WT1, WT2, GT1, GT2 and GT3 map, in that order, to the children Tier1 to Tier5.
	/// </summary>
	public bool ss2WT1;
	public bool ss2WT2;
	
	public bool ss2GT1;
	public bool ss2GT2;
	public bool ss2GT3;
	
	/// <summary>
	/// ss2S1 to ss2S5 gate skins[1] to skins[5] when that skin is the saved choice.
	/// </summary>
	public bool ss2S1;
	public bool ss2S2;
	public bool ss2S3;
	public bool ss2S4;
	public bool ss2S5;
	
	/// <summary>
	/// Fills the fields once so they hold saved values before the first Update; PlayerPrefs.GetInt
	/// returns 0 when a key is missing.
	/// </summary>
	public void Start () {
		ss2WT1 = PlayerPrefsX.GetBool("ss2WT1");
		ss2WT2 = PlayerPrefsX.GetBool("ss2WT2");
		
		ss2GT1 = PlayerPrefsX.GetBool("ss2GT1");
		ss2GT2 = PlayerPrefsX.GetBool("ss2GT2");
		ss2GT3 = PlayerPrefsX.GetBool("ss2GT3");
		
		ss2S1 = PlayerPrefsX.GetBool("ss2S1");
		ss2S2 = PlayerPrefsX.GetBool("ss2S2");
		ss2S3 = PlayerPrefsX.GetBool("ss2S3");
		ss2S4 = PlayerPrefsX.GetBool("ss2S4");
		ss2S5 = PlayerPrefsX.GetBool("ss2S5");
		
		gameProgress = PlayerPrefs.GetInt("gameProgress");
		freeCredits = PlayerPrefs.GetInt("freeCredits");
		
		paidCredits = PlayerPrefs.GetInt("paidCredits");
		sellectedSS2Skin = PlayerPrefs.GetInt("sellectedSS2Skin");
		selectedSpaceship = PlayerPrefs.GetInt("selectedSpaceship");
		spaceship2 = PlayerPrefsX.GetBool("spaceship2");
		
		
	}
	
	/// <summary>
	/// Runs every frame and re-reads all saved values, so changes saved by other menu code appear
	/// without any notification.
	/// </summary>
	public void Update () {
		ss2WT1 = PlayerPrefsX.GetBool("ss2WT1");
		ss2WT2 = PlayerPrefsX.GetBool("ss2WT2");
		ss2GT1 = PlayerPrefsX.GetBool("ss2GT1");
		ss2GT2 = PlayerPrefsX.GetBool("ss2GT2");
		ss2GT3 = PlayerPrefsX.GetBool("ss2GT3");
		ss2S1 = PlayerPrefsX.GetBool("ss2S1");
		ss2S2 = PlayerPrefsX.GetBool("ss2S2");
		ss2S3 = PlayerPrefsX.GetBool("ss2S3");
		ss2S4 = PlayerPrefsX.GetBool("ss2S4");
		ss2S5 = PlayerPrefsX.GetBool("ss2S5");
		gameProgress = PlayerPrefs.GetInt("gameProgress");
		
		freeCredits = PlayerPrefs.GetInt("freeCredits");
		
		paidCredits = PlayerPrefs.GetInt("paidCredits");
		selectedSpaceship = PlayerPrefs.GetInt("selectedSpaceship");
		spaceship2 = PlayerPrefsX.GetBool("spaceship2");
		
		// Each tier is set both ways, so a tier that was shown only for a preview last frame, or
		// was hidden again in the saved data, returns to its saved state.
		if(ss2WT1)
			transform.Find("Tier1").gameObject.SetActive(true);
		else
			transform.Find("Tier1").gameObject.SetActive(false);
		if(ss2WT2)
			transform.Find("Tier2").gameObject.SetActive(true);
		else
			transform.Find("Tier2").gameObject.SetActive(false);
		if(ss2GT1)
			transform.Find("Tier3").gameObject.SetActive(true);
		else
			transform.Find("Tier3").gameObject.SetActive(false);
		if(ss2GT2)
			transform.Find("Tier4").gameObject.SetActive(true);
		else
			transform.Find("Tier4").gameObject.SetActive(false);
		if(ss2GT3)
			transform.Find("Tier5").gameObject.SetActive(true);
		else
			transform.Find("Tier5").gameObject.SetActive(false);
		
		// Runs after the flag pass so a previewed tier stays visible even when it is not owned;
		// for example, submenu 3 shows Tier3 while ss2GT1 is false. This override only turns tiers
		// on.
		if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 1)
			transform.Find("Tier1").gameObject.SetActive(true);
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 2)
			transform.Find("Tier2").gameObject.SetActive(true);
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 3)
			transform.Find("Tier3").gameObject.SetActive(true);
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 4)
			transform.Find("Tier4").gameObject.SetActive(true);
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 5)
			transform.Find("Tier5").gameObject.SetActive(true);
		
		
		
		// Read just before use; the skin chosen below goes on all six tiers, including Tier0,
		// which neither visibility pass ever toggles.
		sellectedSS2Skin = PlayerPrefs.GetInt("sellectedSS2Skin");
		// Submenus 41 to 46 preview skins[submenu − 41] whether or not that skin is owned, so 43
		// shows skins[2]. This check comes before the saved choice, so a preview always wins.
		if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 41){
			transform.Find("Tier0").renderer.material.mainTexture = skins[0];
			transform.Find("Tier1").renderer.material.mainTexture = skins[0];
			transform.Find("Tier2").renderer.material.mainTexture = skins[0];
			transform.Find("Tier3").renderer.material.mainTexture = skins[0];
			transform.Find("Tier4").renderer.material.mainTexture = skins[0];
			transform.Find("Tier5").renderer.material.mainTexture = skins[0];
			// All six tiers now hold the same Texture2D, so setting the bias through Tier0 changes
			// the texture every tier shows; a negative bias makes sampling pick sharper mip
			// levels.
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 42){
			transform.Find("Tier0").renderer.material.mainTexture = skins[1];
			transform.Find("Tier1").renderer.material.mainTexture = skins[1];
			transform.Find("Tier2").renderer.material.mainTexture = skins[1];
			transform.Find("Tier3").renderer.material.mainTexture = skins[1];
			transform.Find("Tier4").renderer.material.mainTexture = skins[1];
			transform.Find("Tier5").renderer.material.mainTexture = skins[1];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 43){
			transform.Find("Tier0").renderer.material.mainTexture = skins[2];
			transform.Find("Tier1").renderer.material.mainTexture = skins[2];
			transform.Find("Tier2").renderer.material.mainTexture = skins[2];
			transform.Find("Tier3").renderer.material.mainTexture = skins[2];
			transform.Find("Tier4").renderer.material.mainTexture = skins[2];
			transform.Find("Tier5").renderer.material.mainTexture = skins[2];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 44){
			transform.Find("Tier0").renderer.material.mainTexture = skins[3];
			transform.Find("Tier1").renderer.material.mainTexture = skins[3];
			transform.Find("Tier2").renderer.material.mainTexture = skins[3];
			transform.Find("Tier3").renderer.material.mainTexture = skins[3];
			transform.Find("Tier4").renderer.material.mainTexture = skins[3];
			transform.Find("Tier5").renderer.material.mainTexture = skins[3];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 45){
			transform.Find("Tier0").renderer.material.mainTexture = skins[4];
			transform.Find("Tier1").renderer.material.mainTexture = skins[4];
			transform.Find("Tier2").renderer.material.mainTexture = skins[4];
			transform.Find("Tier3").renderer.material.mainTexture = skins[4];
			transform.Find("Tier4").renderer.material.mainTexture = skins[4];
			transform.Find("Tier5").renderer.material.mainTexture = skins[4];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 46){
			transform.Find("Tier0").renderer.material.mainTexture = skins[5];
			transform.Find("Tier1").renderer.material.mainTexture = skins[5];
			transform.Find("Tier2").renderer.material.mainTexture = skins[5];
			transform.Find("Tier3").renderer.material.mainTexture = skins[5];
			transform.Find("Tier4").renderer.material.mainTexture = skins[5];
			transform.Find("Tier5").renderer.material.mainTexture = skins[5];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		
		else if(sellectedSS2Skin == 1 && ss2S1){
			// Saved choice n (1 to 5) shows skins[n] only when its ss2S flag is true; a saved 3
			// with ss2S3 false falls through to skins[0].
			transform.Find("Tier0").renderer.material.mainTexture = skins[1];
			transform.Find("Tier1").renderer.material.mainTexture = skins[1];
			transform.Find("Tier2").renderer.material.mainTexture = skins[1];
			transform.Find("Tier3").renderer.material.mainTexture = skins[1];
			transform.Find("Tier4").renderer.material.mainTexture = skins[1];
			transform.Find("Tier5").renderer.material.mainTexture = skins[1];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(sellectedSS2Skin == 2 && ss2S2){
			transform.Find("Tier0").renderer.material.mainTexture = skins[2];
			transform.Find("Tier1").renderer.material.mainTexture = skins[2];
			transform.Find("Tier2").renderer.material.mainTexture = skins[2];
			transform.Find("Tier3").renderer.material.mainTexture = skins[2];
			transform.Find("Tier4").renderer.material.mainTexture = skins[2];
			transform.Find("Tier5").renderer.material.mainTexture = skins[2];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(sellectedSS2Skin == 3 && ss2S3){
			transform.Find("Tier0").renderer.material.mainTexture = skins[3];
			transform.Find("Tier1").renderer.material.mainTexture = skins[3];
			transform.Find("Tier2").renderer.material.mainTexture = skins[3];
			transform.Find("Tier3").renderer.material.mainTexture = skins[3];
			transform.Find("Tier4").renderer.material.mainTexture = skins[3];
			transform.Find("Tier5").renderer.material.mainTexture = skins[3];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(sellectedSS2Skin == 4 && ss2S4){
			transform.Find("Tier0").renderer.material.mainTexture = skins[4];
			transform.Find("Tier1").renderer.material.mainTexture = skins[4];
			transform.Find("Tier2").renderer.material.mainTexture = skins[4];
			transform.Find("Tier3").renderer.material.mainTexture = skins[4];
			transform.Find("Tier4").renderer.material.mainTexture = skins[4];
			transform.Find("Tier5").renderer.material.mainTexture = skins[4];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else if(sellectedSS2Skin == 5 && ss2S5){
			transform.Find("Tier0").renderer.material.mainTexture = skins[5];
			transform.Find("Tier1").renderer.material.mainTexture = skins[5];
			transform.Find("Tier2").renderer.material.mainTexture = skins[5];
			transform.Find("Tier3").renderer.material.mainTexture = skins[5];
			transform.Find("Tier4").renderer.material.mainTexture = skins[5];
			transform.Find("Tier5").renderer.material.mainTexture = skins[5];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
		else{
			// Fallback when no preview is active and the saved skin is not owned, including the
			// default saved value 0 and any value outside 1 to 5.
			transform.Find("Tier0").renderer.material.mainTexture = skins[0];
			transform.Find("Tier1").renderer.material.mainTexture = skins[0];
			transform.Find("Tier2").renderer.material.mainTexture = skins[0];
			transform.Find("Tier3").renderer.material.mainTexture = skins[0];
			transform.Find("Tier4").renderer.material.mainTexture = skins[0];
			transform.Find("Tier5").renderer.material.mainTexture = skins[0];
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
		}
	}
}
