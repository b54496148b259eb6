/*
 * Builds the two scenes Program runs and sets each script's fields by hand. Menu makes a camera,
 * two ship previews with six skins each, and a music object. Level makes a top-down camera and a
 * bullet pool, hands two ship prefabs to a spawner, and adds enemy waves, a boss chosen by number
 * and two health bars. Prefabs from Engine.Prefab, and every child made under them, are neither
 * run nor found until copied with Instantiate. Everything else starts on the first Engine.Frame.
 */
using UnityEngine;

/// <summary>
/// Builds the scenes out of the scripts, with the objects named, tagged and nested as the scripts
/// look them up. Missing art is a plain named Texture2D.
/// </summary>
public static class Scenes
{
	public static void Menu (int submenu)
	{
		new GameObject("Main Camera").AddComponent<menugui>().selectedSubMenu = submenu;
		Preview("ship1 preview").AddComponent<menuLoads>().skins = Skins("ss1 skin ");
		Preview("ship2 preview").AddComponent<menuLoadsSS2>().skins = Skins("ss2 skin ");
		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<menuVolume>();
	}

	/// <summary>
	/// A level loaded under the name level, with boss 2, 3 or 5.
	/// </summary>
	public static void Level (string level, int boss)
	{
		Application.loadedLevelName = level;
		GameObject view = new GameObject("Main Camera");
		view.tag = "MainCamera";
		view.transform.position = new Vector3(0, 20, -8);
		// Euler(90, 0, 0) points the camera's forward axis straight down, so screen rays fall onto
		// y = 0. With orthographicSize 8 at 720 pixels high, Program's pointer at (320, 360) maps
		// to about (-7.1, 0, -8).
		view.transform.rotation = Quaternion.Euler(90, 0, 0);
		view.AddComponent<Camera>().orthographicSize = 8;
		view.AddComponent<pauseMenu>();

		bulletPool bullets = new GameObject("bulletPool").AddComponent<bulletPool>();
		// The boss bullet indices 0 and 1 pick these two prefabs. Since poolRange is 100,
		// bulletPool.Start makes 200 inactive copies.
		bullets.bullets = new GameObject[] { Tagged(Engine.Prefab("bullet"), "Bullet"), Tagged(Engine.Prefab("big bullet"), "Bullet") };
		bullets.poolRange = 100;

		spaceShipSpawner spawner = new GameObject("ship spawner").AddComponent<spaceShipSpawner>();
		spawner.transform.position = new Vector3(0, 1.2f, -13);
		GameObject ship1 = Ship("ship1");
		ship1.AddComponent<spaceShip1Loader>().skins = Skins("ss1 skin ");
		GameObject ship2 = Ship("ship2");
		ship2.AddComponent<spaceShip2Loader>().skins = Skins("ss2 skin ");
		spawner.spaceships = new Transform[] { ship1.transform, ship2.transform };

		GameObject hpBar = new GameObject("hpBar");
		hpBar.AddComponent<GUITexture>();
		hpBar.AddComponent<healthBar>();

		spawnerMngr waves = new GameObject("enemy spawner").AddComponent<spawnerMngr>();
		waves.transform.position = new Vector3(0, 1.2f, 0);
		// Three active spawn points at local x -5, 0 and 5, with z -1.
		waves.spawners = Parts(waves.gameObject, "spawn point", 3, true, 5, -1);
		waves.spawnersRange = 3;
		waves.spawnRate = 0.5f;
		waves.spawnDelay = 3;
		waves.spawnAmountMin = 1;
		waves.spawnAmountMax = 4;
		waves.enemies = new GameObject[] { Enemy("fighter"), Enemy("bomber") };
		waves.spawnPoolRange = 12;
		waves.squads = true;
		waves.enemiesRangeMin = 0;
		waves.enemiesRangeMax = 2;

		GameObject body = Tagged(new GameObject("boss" + boss), "Boss");
		body.transform.position = new Vector3(0, 1.2f, 0);
		body.AddComponent<enemieHealth>().health = 1000;
		// Any number other than 3 or 5 gets boss2movement, so boss=4 gives an object named boss4
		// that moves as boss 2.
		if (boss == 3) {
			boss3movement moves = body.AddComponent<boss3movement>();
			moves.guns = Parts(body, "gun", 3, true, 2, -1);
			moves.charger = Parts(body, "charger", 3, false, 2, -1);
			moves.bullet = new int[] { 0, 1 };
		}
		else if (boss == 5) {
			boss5movement moves = body.AddComponent<boss5movement>();
			moves.guns = Parts(body, "gun", 4, true, 1.5f, -1);
			moves.charger = Parts(body, "charger", 8, false, 1, -1);
			moves.beam = Parts(body, "beam", 4, false, 1.5f, -1);
			moves.bullet = new int[] { 0, 1 };
			Child(body, "boss", true).AddComponent<Animation>();
		}
		else {
			boss2movement moves = body.AddComponent<boss2movement>();
			moves.guns = Parts(body, "gun", 6, true, 1, -1);
			moves.charger = Child(body, "charger", false).transform;
			moves.beam = Child(body, "beam", false).transform;
		}
		GameObject bossBar = new GameObject("boss bar");
		bossBar.AddComponent<GUITexture>();
		bossBar.AddComponent<bossHPBar>();
	}

	static GameObject Ship (string name)
	{
		GameObject ship = Tagged(Engine.Prefab(name), "Player");
		ship.AddComponent<spaceShipMovement>();
		ship.AddComponent<CharacterController>();
		spaceshipHealth health = ship.AddComponent<spaceshipHealth>();
		health.totalHealth = 100;
		health.explosion = Engine.Prefab("explosion");
		GameObject grouped = Child(ship, "Grouped", true);
		grouped.AddComponent<spaceShipTilt>();
		// Only Tier0 starts on; Tier1 to Tier5 and the gun groups start off. The previews, by
		// contrast, have all six tiers on.
		for (int i = 0; i < 6; i++) Child(grouped, "Tier" + i, i == 0).AddComponent<Renderer>();
		GameObject guns = Child(grouped, "guns", true);
		foreach (string tier in new string[] { "T1", "T2", "T5" }) {
			GameObject gun = Child(guns, tier, false);
			Child(gun, "left", false);
			Child(gun, "right", false);
		}
		Child(ship, "shield generator", true).AddComponent<shieldGenerator>().shield = Engine.Prefab("shield");
		return ship;
	}

	static GameObject Enemy (string name)
	{
		GameObject enemy = Tagged(Engine.Prefab(name), "Enemy");
		Child(enemy, "body", true);
		Child(enemy, "core", true).AddComponent<enemieHealth>().health = 10;
		return enemy;
	}

	static GameObject Preview (string name)
	{
		GameObject preview = new GameObject(name);
		for (int i = 0; i < 6; i++) Child(preview, "Tier" + i, true).AddComponent<Renderer>();
		return preview;
	}

	static Texture2D[] Skins (string name)
	{
		Texture2D[] skins = new Texture2D[6];
		// Names run from "ss1 skin 0" to "ss1 skin 5"; Program prints the Tier0 one.
		for (int i = 0; i < 6; i++) skins[i] = new Texture2D { name = name + i };
		return skins;
	}

	/// <summary>
	/// count children in a row along x, spacing apart, at z below the parent.
	/// </summary>
	static Transform[] Parts (GameObject parent, string name, int count, bool active, float spacing, float z)
	{
		Transform[] parts = new Transform[count];
		for (int i = 0; i < count; i++) {
			parts[i] = Child(parent, name + i, active).transform;
			// Centres the row on the parent: count 4 with spacing 1.5 gives x = -2.25, -0.75, 0.75
			// and 2.25.
			parts[i].localPosition = new Vector3((i - (count - 1) / 2f) * spacing, 0, z);
		}
		return parts;
	}

	static GameObject Child (GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject(name);
		// The new object sits at the world origin, and the parent setter keeps its world position.
		// Its localPosition therefore becomes the parent's offset negated until set again. For
		// example, the boss 5 model under a body at (0, 1.2, 0) ends at local (0, -1.2, 0).
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	static GameObject Tagged (GameObject item, string tag)
	{
		item.tag = tag;
		return item;
	}
}
