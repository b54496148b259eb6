/*
 * Keeps a menu ship model in step with saved player data. Each frame it rereads stored flags and
 * numbers from PlayerPrefs and the PlayerPrefsX helper, shows or hides the child parts named Tier1
 * to Tier5, and puts one skin texture on all six Tier children. Visibility comes first from the
 * saved unlock flags, then the sub-menu selected on the menugui component of the object named
 * "Main Camera" can override it, so a part can be previewed while its entry is highlighted. Skins
 * use the same order: a sub-menu preview wins over the saved skin, and the saved skin applies only
 * when its unlock flag is set.
 */
using UnityEngine;

[System.Serializable]
public class menuLoads : MonoBehaviour {

	/// <summary>
	/// These mirror stored preference values. PlayerPrefs.GetInt returns 0 for a key that was never
	/// saved, so on a fresh install all of these read as 0.
	/// </summary>
	public int gameProgress;
	public int freeCredits;
	public int paidCredits;
	public int selectedSpaceship;
	/// <summary>
	/// Read with false passed as the default for an absent key.
	/// </summary>
	public bool spaceship2;
	/// <summary>
	/// Indexed 0 to 5. Index 0 is the fallback skin. Indices 1 to 5 pair with the ss1S1 to ss1S5
	/// flags, and indices 0 to 5 pair with sub-menus 11 to 16.
	/// </summary>
	public Texture2D[] skins;
	/// <summary>
	/// Part flags: ss1WT1 drives Tier3 and ss1WT2 drives Tier4.
	/// </summary>
	public bool ss1WT1;
	public bool ss1WT2;
	/// <summary>
	/// Saved skin choice. Only values 1 to 5 select a non-default skin, and only when the matching
	/// ss1S flag is also true.
	/// </summary>
	public int sellectedSS1Skin;

	/// <summary>
	/// ss1GT1, ss1GT2 and ss1GT3 drive Tier1, Tier2 and Tier5, in that order. The numbers in the
	/// field names and the tier numbers differ, so check the mapping in Update before renaming
	/// anything.
	/// </summary>
	public bool ss1GT1;
	public bool ss1GT2;
	public bool ss1GT3;
	/// <summary>
	/// Per-skin unlock flags: ss1Sn gates skins[n] for n from 1 to 5.
	/// </summary>
	public bool ss1S1;
	public bool ss1S2;
	public bool ss1S3;
	public bool ss1S4;
	public bool ss1S5;

	/// <summary>
	/// Loads every stored value once so the fields hold data before the first Update. Update
	/// rereads the same keys, so these values only matter until that first frame.
	/// </summary>
	public virtual void Start () {
		ss1WT1 = PlayerPrefsX.GetBool("ss1WT1", false);
		ss1WT2 = PlayerPrefsX.GetBool("ss1WT2", false);
		ss1GT1 = PlayerPrefsX.GetBool("ss1GT1", false);
		ss1GT2 = PlayerPrefsX.GetBool("ss1GT2", false);
		ss1GT3 = PlayerPrefsX.GetBool("ss1GT3", false);
		ss1S1 = PlayerPrefsX.GetBool("ss1S1", false);
		ss1S2 = PlayerPrefsX.GetBool("ss1S2", false);
		ss1S3 = PlayerPrefsX.GetBool("ss1S3", false);
		ss1S4 = PlayerPrefsX.GetBool("ss1S4", false);
		ss1S5 = PlayerPrefsX.GetBool("ss1S5", false);
		gameProgress = PlayerPrefs.GetInt("gameProgress");
		freeCredits = PlayerPrefs.GetInt("freeCredits");
		paidCredits = PlayerPrefs.GetInt("paidCredits");
		sellectedSS1Skin = PlayerPrefs.GetInt("sellectedSS1Skin");
		selectedSpaceship = PlayerPrefs.GetInt("selectedSpaceship");
		spaceship2 = PlayerPrefsX.GetBool("spaceship2", false);
	}

	/// <summary>
	/// Polls storage every frame rather than being notified, so a value written to the preferences
	/// by other code shows up here on the next frame. Visibility and texture are recomputed from
	/// the stored values each time. Only the active states and textures on the objects themselves
	/// carry over between frames.
	/// </summary>
	public virtual void Update () {
		ss1WT1 = PlayerPrefsX.GetBool("ss1WT1", false);
		ss1WT2 = PlayerPrefsX.GetBool("ss1WT2", false);
		ss1GT1 = PlayerPrefsX.GetBool("ss1GT1", false);
		ss1GT2 = PlayerPrefsX.GetBool("ss1GT2", false);
		ss1GT3 = PlayerPrefsX.GetBool("ss1GT3", false);
		ss1S1 = PlayerPrefsX.GetBool("ss1S1", false);
		ss1S2 = PlayerPrefsX.GetBool("ss1S2", false);
		ss1S3 = PlayerPrefsX.GetBool("ss1S3", false);
		ss1S4 = PlayerPrefsX.GetBool("ss1S4", false);
		ss1S5 = PlayerPrefsX.GetBool("ss1S5", false);
		gameProgress = PlayerPrefs.GetInt("gameProgress");
		freeCredits = PlayerPrefs.GetInt("freeCredits");
		paidCredits = PlayerPrefs.GetInt("paidCredits");
		selectedSpaceship = PlayerPrefs.GetInt("selectedSpaceship");
		spaceship2 = PlayerPrefsX.GetBool("spaceship2", false);
		// Each owned flag switches its part on or off every frame. This also hides a part that a
		// preview turned on in an earlier frame once the sub-menu changes.
		if (ss1WT1)
		{
			transform.Find("Tier3").gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Tier3").gameObject.SetActive(false);
		}
		if (ss1WT2)
		{
			transform.Find("Tier4").gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Tier4").gameObject.SetActive(false);
		}
		if (ss1GT1)
		{
			transform.Find("Tier1").gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Tier1").gameObject.SetActive(false);
		}
		if (ss1GT2)
		{
			transform.Find("Tier2").gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Tier2").gameObject.SetActive(false);
		}
		if (ss1GT3)
		{
			transform.Find("Tier5").gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Tier5").gameObject.SetActive(false);
		}
		// Preview override: sub-menus 1 to 5 force Tier3, Tier4, Tier1, Tier2 and Tier5 on, owned
		// or not. The override only turns parts on and relies on the block above to hide them
		// again. Example: with ss1WT1 false and sub-menu 1 open, Tier3 is set off and then on
		// within the same frame, so it shows. Once the sub-menu moves to 2, the next frame leaves
		// it off. A missing "Main Camera" object or menugui component throws here, before the
		// texture section runs.
		if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 1)
		{
			transform.Find("Tier3").gameObject.SetActive(true);
		}
		else
		{
			if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 2)
			{
				transform.Find("Tier4").gameObject.SetActive(true);
			}
			else
			{
				if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 3)
				{
					transform.Find("Tier1").gameObject.SetActive(true);
				}
				else
				{
					if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 4)
					{
						transform.Find("Tier2").gameObject.SetActive(true);
					}
					else
					{
						if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 5)
						{
							transform.Find("Tier5").gameObject.SetActive(true);
						}
					}
				}
			}
		}
		sellectedSS1Skin = PlayerPrefs.GetInt("sellectedSS1Skin");
		// Skin order, highest priority first. A sub-menu from 11 to 16 previews skins[0] to
		// skins[5] (sub-menu minus 11). Otherwise a saved choice n from 1 to 5 applies skins[n],
		// but only if ss1Sn is true. Anything else falls back to skins[0]. Every branch writes the
		// same texture to all six Tier children, including Tier0, which the visibility code never
		// toggles.
		if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 11)
		{
			transform.Find("Tier0").renderer.material.mainTexture = skins[0];
			transform.Find("Tier1").renderer.material.mainTexture = skins[0];
			transform.Find("Tier2").renderer.material.mainTexture = skins[0];
			transform.Find("Tier3").renderer.material.mainTexture = skins[0];
			transform.Find("Tier4").renderer.material.mainTexture = skins[0];
			transform.Find("Tier5").renderer.material.mainTexture = skins[0];
			// Set after all six assignments, through Tier0's material, on the texture just
			// assigned. A negative mipmap bias makes sampling pick sharper mip levels.
			transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
			// Returning here skips the saved-skin checks, which is how a preview takes precedence
			// over the stored choice.
			return;
		}
		else
		{
			if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 12)
			{
				transform.Find("Tier0").renderer.material.mainTexture = skins[1];
				transform.Find("Tier1").renderer.material.mainTexture = skins[1];
				transform.Find("Tier2").renderer.material.mainTexture = skins[1];
				transform.Find("Tier3").renderer.material.mainTexture = skins[1];
				transform.Find("Tier4").renderer.material.mainTexture = skins[1];
				transform.Find("Tier5").renderer.material.mainTexture = skins[1];
				transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
				return;
			}
			else
			{
				if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 13)
				{
					transform.Find("Tier0").renderer.material.mainTexture = skins[2];
					transform.Find("Tier1").renderer.material.mainTexture = skins[2];
					transform.Find("Tier2").renderer.material.mainTexture = skins[2];
					transform.Find("Tier3").renderer.material.mainTexture = skins[2];
					transform.Find("Tier4").renderer.material.mainTexture = skins[2];
					transform.Find("Tier5").renderer.material.mainTexture = skins[2];
					transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
					return;
				}
				else
				{
					if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 14)
					{
						transform.Find("Tier0").renderer.material.mainTexture = skins[3];
						transform.Find("Tier1").renderer.material.mainTexture = skins[3];
						transform.Find("Tier2").renderer.material.mainTexture = skins[3];
						transform.Find("Tier3").renderer.material.mainTexture = skins[3];
						transform.Find("Tier4").renderer.material.mainTexture = skins[3];
						transform.Find("Tier5").renderer.material.mainTexture = skins[3];
						transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
						return;
					}
					else
					{
						if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 15)
						{
							transform.Find("Tier0").renderer.material.mainTexture = skins[4];
							transform.Find("Tier1").renderer.material.mainTexture = skins[4];
							transform.Find("Tier2").renderer.material.mainTexture = skins[4];
							transform.Find("Tier3").renderer.material.mainTexture = skins[4];
							transform.Find("Tier4").renderer.material.mainTexture = skins[4];
							transform.Find("Tier5").renderer.material.mainTexture = skins[4];
							transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
							return;
						}
						else
						{
							if (GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu == 16)
							{
								transform.Find("Tier0").renderer.material.mainTexture = skins[5];
								transform.Find("Tier1").renderer.material.mainTexture = skins[5];
								transform.Find("Tier2").renderer.material.mainTexture = skins[5];
								transform.Find("Tier3").renderer.material.mainTexture = skins[5];
								transform.Find("Tier4").renderer.material.mainTexture = skins[5];
								transform.Find("Tier5").renderer.material.mainTexture = skins[5];
								transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
								return;
							}
							else
							{
								// Example: sellectedSS1Skin 3 with ss1S3 false fails this check
								// and every later one, ending in the skins[0] branch. With ss1S3
								// true it applies skins[3].
								if (((sellectedSS1Skin == 1) && ss1S1))
								{
									transform.Find("Tier0").renderer.material.mainTexture = skins[1];
									transform.Find("Tier1").renderer.material.mainTexture = skins[1];
									transform.Find("Tier2").renderer.material.mainTexture = skins[1];
									transform.Find("Tier3").renderer.material.mainTexture = skins[1];
									transform.Find("Tier4").renderer.material.mainTexture = skins[1];
									transform.Find("Tier5").renderer.material.mainTexture = skins[1];
									transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
									return;
								}
								else
								{
									if (((sellectedSS1Skin == 2) && ss1S2))
									{
										transform.Find("Tier0").renderer.material.mainTexture = skins[2];
										transform.Find("Tier1").renderer.material.mainTexture = skins[2];
										transform.Find("Tier2").renderer.material.mainTexture = skins[2];
										transform.Find("Tier3").renderer.material.mainTexture = skins[2];
										transform.Find("Tier4").renderer.material.mainTexture = skins[2];
										transform.Find("Tier5").renderer.material.mainTexture = skins[2];
										transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
										return;
									}
									else
									{
										if (((sellectedSS1Skin == 3) && ss1S3))
										{
											transform.Find("Tier0").renderer.material.mainTexture = skins[3];
											transform.Find("Tier1").renderer.material.mainTexture = skins[3];
											transform.Find("Tier2").renderer.material.mainTexture = skins[3];
											transform.Find("Tier3").renderer.material.mainTexture = skins[3];
											transform.Find("Tier4").renderer.material.mainTexture = skins[3];
											transform.Find("Tier5").renderer.material.mainTexture = skins[3];
											transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
											return;
										}
										else
										{
											if (((sellectedSS1Skin == 4) && ss1S4))
											{
												transform.Find("Tier0").renderer.material.mainTexture = skins[4];
												transform.Find("Tier1").renderer.material.mainTexture = skins[4];
												transform.Find("Tier2").renderer.material.mainTexture = skins[4];
												transform.Find("Tier3").renderer.material.mainTexture = skins[4];
												transform.Find("Tier4").renderer.material.mainTexture = skins[4];
												transform.Find("Tier5").renderer.material.mainTexture = skins[4];
												transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
												return;
											}
											else
											{
												if (((sellectedSS1Skin == 5) && ss1S5))
												{
													transform.Find("Tier0").renderer.material.mainTexture = skins[5];
													transform.Find("Tier1").renderer.material.mainTexture = skins[5];
													transform.Find("Tier2").renderer.material.mainTexture = skins[5];
													transform.Find("Tier3").renderer.material.mainTexture = skins[5];
													transform.Find("Tier4").renderer.material.mainTexture = skins[5];
													transform.Find("Tier5").renderer.material.mainTexture = skins[5];
													transform.Find("Tier0").renderer.material.mainTexture.mipMapBias = -5;
												}
												else
												{
													// Reached for a saved choice of 0, a locked choice,
													// or any value outside 1 to 5.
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
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Main () {
	}
}
