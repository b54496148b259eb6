/*
 * Runs one scene from the command line. Main reads the scene name and name=value settings, builds
 * the scene through Scenes, then calls Engine.Frame a fixed number of times at 1/60 s of game time
 * each. Every 60 frames it prints a status line from MenuLine or LevelLine, which find objects by
 * name, tag and child path. It returns 0 after a full run and 2 when the arguments are rejected.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- SCENE [name=value ...]. Builds the scene, runs it at 60
/// frames a second of game time and prints one line a second of what it shows.
/// </summary>
public static class Program
{
	public static int Main (string[] args)
	{
		if (args.Length == 0) return Usage("name a scene: menu, or a level such as GalagaEngine");
		// Reset must come first because it also empties PlayerPrefs, which would wipe the settings
		// stored below.
		Engine.Reset();
		int submenu = 0, boss = 2;
		// The menu runs 180 frames and a level 720, unless seconds= is given.
		float seconds = args[0] == "menu" ? 3 : 12;
		for (int i = 1; i < args.Length; i++) {
			string[] pair = args[i].Split('=');
			// Split must give exactly two parts, so "boss" and "boss=2=3" are rejected. A value
			// that is not a number throws instead of reaching Usage.
			if (pair.Length != 2) return Usage("not name=value: " + args[i]);
			string name = pair[0], value = pair[1];
			if (name == "selectedSpaceship" || name == "sellectedSS1Skin" || name == "sellectedSS2Skin") PlayerPrefs.SetInt(name, int.Parse(value));
			else if (name == "musicVolume") PlayerPrefs.SetFloat(name, float.Parse(value, CultureInfo.InvariantCulture));
			else if (name == "submenu") submenu = int.Parse(value);
			else if (name == "boss") boss = int.Parse(value);
			else if (name == "seconds") seconds = float.Parse(value, CultureInfo.InvariantCulture);
			else return Usage("not a setting of the start: " + name);
		}
		Time.deltaTime = 1f / 60;
		Input.mousePosition = new Vector3(Screen.width * 0.25f, Screen.height * 0.5f, 0);
		if (args[0] == "menu") Scenes.Menu(submenu);
		else Scenes.Level(args[0], boss);
		// The count is compared with seconds * 60, so seconds=2.5 runs 150 frames and prints only
		// at frames 60 and 120.
		for (int frame = 1; frame <= seconds * 60; frame++) {
			// The pointer is held on the left of the screen for the first two seconds.
			Input.SetButton("Fire1", frame <= 120);
			Engine.Frame();
			if (frame % 60 == 0) Console.WriteLine("t=" + frame / 60 + "s " + (args[0] == "menu" ? MenuLine() : LevelLine()));
		}
		return 0;
	}

	static int Usage (string problem)
	{
		Console.Error.WriteLine(problem);
		Console.Error.WriteLine("usage: dotnet run --project example -- SCENE [name=value ...]; names: selectedSpaceship, sellectedSS1Skin, sellectedSS2Skin, musicVolume, submenu, boss, seconds");
		return 2;
	}

	static string MenuLine ()
	{
		return Preview("ship1 preview") + " | " + Preview("ship2 preview") + " | music volume " + Number(GameObject.Find("music").audio.volume);
	}

	static string Preview (string name)
	{
		Transform preview = GameObject.Find(name).transform;
		return name + ":" + Shown(preview, 0) + ", skin " + preview.Find("Tier0").renderer.material.mainTexture.name;
	}

	static string LevelLine ()
	{
		GameObject ship = GameObject.FindGameObjectWithTag("Player");
		GameObject boss = GameObject.FindGameObjectWithTag("Boss");
		string line = ship == null ? "no ship" : "ship " + ship.name + " (" + (ship.GetComponent<spaceShip1Loader>() != null ? "spaceShip1Loader" : "spaceShip2Loader") + ") " + ship.transform.position
			+ " speed " + Number(ship.GetComponent<spaceShipMovement>().speed)
			+ " bank " + Number(Signed(ship.transform.Find("Grouped").localRotation.eulerAngles.z))
			+ " parts" + Shown(ship.transform.Find("Grouped"), 1);
		line += " | enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length + ", bullets " + GameObject.FindGameObjectsWithTag("Bullet").Length;
		line += " | " + boss.name + " " + boss.transform.position + " heading " + Number(boss.transform.rotation.eulerAngles.y);
		// Only boss 5 from Scenes.Level has a child named boss with an Animation, so for other
		// bosses no clip is listed.
		Transform model = boss.transform.Find("boss");
		foreach (string clip in new string[] { "Idle", "Attack1", "Attack2", "Attack3", "Attack4" })
			if (model != null && model.animation.IsPlaying(clip)) line += " playing " + clip;
		return line + " | hp bar " + Number(GameObject.Find("hpBar").guiTexture.pixelInset.height)
			+ ", boss bar " + Number(GameObject.Find("boss bar").guiTexture.pixelInset.height);
	}

	/// <summary>
	/// The parts Tier{first} to Tier5 below parent that are switched on.
	/// </summary>
	static string Shown (Transform parent, int first)
	{
		string shown = "";
		for (int i = first; i < 6; i++)
			if (parent.Find("Tier" + i).gameObject.activeSelf) shown += " Tier" + i;
		// With every tier switched off, the result is " none" rather than empty.
		return shown == "" ? " none" : shown;
	}

	static float Signed (float degrees)
	{
		// Angles arrive in 0..360, so 350 becomes -10 while 180 stays 180.
		return degrees > 180 ? degrees - 360 : degrees;
	}

	static string Number (float value)
	{
		// Negative zero becomes zero so that "-0" is not printed. The format keeps at most two
		// decimals, so 12.3456 prints as 12.35 and 3 prints as 3.
		return (value == 0 ? 0 : value).ToString("0.##", CultureInfo.InvariantCulture);
	}
}
