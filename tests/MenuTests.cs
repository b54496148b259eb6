/*
 * Sets purchases and saved skins in PlayerPrefs, opens the menu on a submenu and checks which Tier
 * parts of a ship preview are active, which texture they share and the music volume. Browse
 * changes the camera's menugui submenu and runs 6 frames so the preview can update before it is
 * read.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static void Browse (int submenu)
	{
		GameObject.Find("Main Camera").GetComponent<menugui>().selectedSubMenu = submenu;
		Seconds(0.1f);
	}

	/// <summary>
	/// Joins the indexes of the active Tier0 to Tier5 parts, so Tier0, Tier3 and Tier5 active give
	/// "035".
	/// </summary>
	static string Shown (string preview)
	{
		string shown = "";
		for (int i = 0; i < 6; i++)
			if (Part(preview, "Tier" + i).activeSelf) shown += i;
		return shown;
	}

	/// <summary>
	/// All six tiers must carry the same texture name, and Tier0's texture must keep a mipmap bias
	/// of -5.
	/// </summary>
	static void SameSkin (string preview, string skin)
	{
		for (int i = 0; i < 6; i++) Assert.Equal(skin, Skin(preview, "Tier" + i));
		Assert.Equal(-5, Part(preview, "Tier0").transform.renderer.material.mainTexture.mipMapBias);
	}

	[Fact]
	public void Ship1PreviewShowsOwnedPartsAndTheOwnedSavedSkin ()
	{
		Own("ss1WT1", "ss1GT3", "ss1S2");
		PlayerPrefs.SetInt("sellectedSS1Skin", 2);
		Scenes.Menu(0);
		Seconds(0.1f);
		Assert.Equal("035", Shown("ship1 preview"));
		SameSkin("ship1 preview", "ss1 skin 2");
	}

	[Theory]
	[InlineData(1, "03")]
	[InlineData(2, "04")]
	[InlineData(3, "01")]
	[InlineData(4, "02")]
	[InlineData(5, "05")]
	public void Ship1PreviewShowsTheBrowsedPartOnlyWhileBrowsed (int submenu, string shown)
	{
		// Each browsed part submenu adds one tier to Tier0, and going back to submenu 0 with
		// nothing owned leaves Tier0 alone.
		Scenes.Menu(submenu);
		Seconds(0.1f);
		Assert.Equal(shown, Shown("ship1 preview"));
		Browse(0);
		Assert.Equal("0", Shown("ship1 preview"));
	}

	[Fact]
	public void Ship1PreviewShowsABrowsedSkinOverTheSavedOneAndFallsBackWhenNotOwned ()
	{
		Own("ss1S2");
		PlayerPrefs.SetInt("sellectedSS1Skin", 2);
		Scenes.Menu(14);
		Seconds(0.1f);
		// Browsing a skin shows it even though only skin 2 is owned; after that, a saved skin that
		// isn't owned falls back to skin 0.
		SameSkin("ship1 preview", "ss1 skin 3");
		PlayerPrefs.SetInt("sellectedSS1Skin", 5);
		Browse(0);
		SameSkin("ship1 preview", "ss1 skin 0");
	}

	[Fact]
	public void Ship2PreviewUsesItsOwnKeysPartOrderAndSkinSubmenus ()
	{
		Own("ss2WT1", "ss2S5", "ss1WT2");
		PlayerPrefs.SetInt("sellectedSS2Skin", 5);
		Scenes.Menu(3);
		Seconds(0.1f);
		Assert.Equal("013", Shown("ship2 preview"));
		SameSkin("ship2 preview", "ss2 skin 5");
		Browse(43);
		Assert.Equal("01", Shown("ship2 preview"));
		SameSkin("ship2 preview", "ss2 skin 2");
		PlayerPrefs.SetInt("sellectedSS2Skin", 4);
		Browse(0);
		SameSkin("ship2 preview", "ss2 skin 0");
	}

	[Fact]
	public void MusicVolumeFollowsTheSavedSettingOrIsFull ()
	{
		Scenes.Menu(0);
		Seconds(0.1f);
		Assert.Equal(1, GameObject.Find("music").audio.volume);
		PlayerPrefs.SetFloat("musicVolume", 0.25f);
		Seconds(0.1f);
		Assert.Equal(0.25f, GameObject.Find("music").audio.volume);
	}
}
