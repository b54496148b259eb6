/*
 * Checks the player's ship: which loader the spawner uses, the parts, skin and speed read from
 * PlayerPrefs, steering towards the pointer, the fly-off after a win, banking, and damage. Input
 * is faked through mouse position and the Fire1 button, and frames are run with Seconds. Ship
 * searches for "spaceship" on every read, so once the ship is destroyed it returns null.
 */
using UnityEngine;
using Xunit;

public class PlayerShipTests : Play
{
	static GameObject Ship { get { return GameObject.Find("spaceship"); } }
	static spaceShipMovement Movement { get { return Ship.GetComponent<spaceShipMovement>(); } }

	/// <summary>
	/// Reads the local roll of the "Grouped" child as a signed angle, in the same way as Near in
	/// the enemy tests.
	/// </summary>
	static float Bank { get { float z = Ship.transform.Find("Grouped").localRotation.eulerAngles.z; return z > 180 ? z - 360 : z; } }

	static void Point (float screenX, bool fire)
	{
		Input.mousePosition = new Vector3(screenX, Screen.height / 2f, 0);
		Input.SetButton("Fire1", fire);
	}

	[Fact]
	public void SpawnerSpawnsTheFirstShipAtItsPlace ()
	{
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		Assert.NotNull(Ship.GetComponent<spaceShip1Loader>());
		Assert.Equal("Player", Ship.tag);
		Assert.Equal(-13, Ship.transform.position.z, 3);
	}

	[Theory]
	[InlineData(1, false, false)]
	[InlineData(1, true, true)]
	public void SpawnerSpawnsTheSecondShipOnlyWhenSelectedAndOwned (int selected, bool owned, bool second)
	{
		PlayerPrefs.SetInt("selectedSpaceship", selected);
		if (owned) Own("spaceship2");
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		// Only a ship 2 that is both selected and owned replaces ship 1, and in both cases exactly
		// one Player is out.
		Assert.Equal(second, Ship.GetComponent<spaceShip2Loader>() != null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
	}

	[Fact]
	public void Ship1LoaderShowsOwnedGunsAndSkin ()
	{
		Own("ss1GT1", "ss1S3");
		PlayerPrefs.SetInt("sellectedSS1Skin", 3);
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		foreach (string part in new string[] { "Grouped/Tier1", "Grouped/guns/T1", "Grouped/guns/T1/left", "Grouped/guns/T1/right" })
			Assert.True(Part("spaceship", part).activeInHierarchy, part);
		Assert.False(Part("spaceship", "Grouped/Tier2").activeSelf);
		for (int i = 0; i < 6; i++) Assert.Equal("ss1 skin 3", Skin("spaceship", "Grouped/Tier" + i));
	}

	[Theory]
	[InlineData("level1", "ss1WT1", 8)]
	[InlineData("level1", "ss1WT2", 6)]
	[InlineData("level1", "ss1WT1 ss1WT2", 10)]
	[InlineData("GalagaEngine", "", 10)]
	[InlineData("GalagaEngine", "ss1WT1", 10)]
	public void Ship1SpeedFollowsTheWingsOrTheScene (string level, string owned, float speed)
	{
		// Split turns the space-separated keys into separate purchases: WT1 gives 8, WT2 gives 6,
		// both give 10, and GalagaEngine gives 10 whatever is owned.
		Own(owned.Split(' '));
		Scenes.Level(level, 2);
		Seconds(0.1f);
		Assert.Equal(speed, Movement.speed);
	}

	[Fact]
	public void Ship1LoaderShowsEveryPartInGalagaEngineAndNeverHidesOne ()
	{
		Scenes.Level("GalagaEngine", 2);
		Seconds(0.1f);
		for (int i = 1; i < 6; i++) Assert.True(Part("spaceship", "Grouped/Tier" + i).activeSelf);
		Engine.Reset();
		Own("ss1WT2");
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		// Clearing the purchase while the level runs leaves Tier4 shown, so a part that has been
		// shown is never hidden again.
		PlayerPrefs.SetInt("ss1WT2", 0);
		Seconds(0.1f);
		Assert.True(Part("spaceship", "Grouped/Tier4").activeSelf);
	}

	[Fact]
	public void Ship1LoaderFallsBackToTheFirstSkinWhenTheSelectedOneIsNotOwned ()
	{
		PlayerPrefs.SetInt("sellectedSS1Skin", 4);
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		Assert.Equal("ss1 skin 0", Skin("spaceship", "Grouped/Tier5"));
	}

	[Fact]
	public void Ship2LoaderUsesItsOwnKeysAndTopSpeedWithNoSceneException ()
	{
		PlayerPrefs.SetInt("selectedSpaceship", 1);
		PlayerPrefs.SetInt("sellectedSS2Skin", 5);
		Own("spaceship2", "ss2WT1", "ss2WT2", "ss2GT3", "ss2S5", "ss1GT1");
		Scenes.Level("GalagaEngine", 2);
		Seconds(0.1f);
		// Ship 2 with both of its wings reaches 12 even in GalagaEngine, and the ship 1 key ss1GT1
		// doesn't show Tier1.
		Assert.Equal(12, Movement.speed);
		Assert.True(Part("spaceship", "Grouped/guns/T5/right").activeInHierarchy);
		Assert.False(Part("spaceship", "Grouped/Tier1").activeSelf);
		Assert.Equal("ss2 skin 5", Skin("spaceship", "Grouped/Tier0"));
		PlayerPrefs.SetInt("ss2WT2", 0);
		Seconds(0.1f);
		// Clearing ss2WT2 drops the speed to 8 within 6 frames, so the speed is read again while
		// the level runs.
		Assert.Equal(8, Movement.speed);
	}

	[Fact]
	public void ShipSteersToThePointerWhileFireIsHeldAndStopsThere ()
	{
		Scenes.Level("level1", 2);
		// Three quarters of the width is 320 pixels right of centre on the 1280-pixel width that
		// the goal below assumes.
		Point(Screen.width * 0.75f, true);
		Seconds(2.5f);
		// The camera shows 16 units over the screen's 720 pixels, centred on (0, -8).
		Vector3 goal = new Vector3(320 * 16f / 720, 1.2f, -8);
		Assert.True(Vector3.Distance(goal, Ship.transform.position) <= 0.1f, Ship.transform.position.ToString());
		Assert.Equal(Vector3.zero, Movement.moveDirection);
	}

	[Fact]
	public void ShipHoldsStillWithoutFireOrWhenThePointerRayMissesWithin100 ()
	{
		Scenes.Level("level1", 2);
		Point(Screen.width * 0.75f, false);
		Seconds(1);
		Assert.Equal(new Vector3(0, 1.2f, -13), Ship.transform.position);
		// Raising the camera to height 120 puts the ship's plane more than 100 units along the
		// pointer ray, so the ship doesn't move.
		GameObject.Find("Main Camera").transform.position = new Vector3(0, 120, -8);
		Point(Screen.width * 0.75f, true);
		Seconds(1);
		Assert.Equal(new Vector3(0, 1.2f, -13), Ship.transform.position);
	}

	[Fact]
	public void AfterAWinTheShipRaisesOneShieldAndFliesOffFaster ()
	{
		Scenes.Level("level1", 2);
		Seconds(0.5f);
		GameObject.Find("Main Camera").GetComponent<pauseMenu>().won = true;
		Seconds(1);
		Transform generator = Ship.transform.Find("shield generator");
		Assert.Equal(1, generator.childCount);
		Assert.Equal(generator.position, generator.GetChild(0).position);
		// 0.2 × acceleration a frame: the sum of k / 60 × 0.2 for k = 1 to 60.
		Assert.Equal(-13 + 6.1f, Ship.transform.position.z, 3);
		Seconds(1);
		Assert.Equal(1, generator.childCount);
		// Continuing the sum for k = 61 to 120 adds 5430 × 0.2 / 60 = 18.1, giving 24.2; the child
		// count is still 1, so the shield is raised only once.
		Assert.Equal(-13 + 24.2f, Ship.transform.position.z, 2);
	}

	[Theory]
	[InlineData(0.9f, -1)]
	[InlineData(0.1f, 1)]
	public void ShipBanksAgainstItsSidewaysMotionAndLevelsOut (float screenX, int side)
	{
		Scenes.Level("level1", 2);
		Point(Screen.width * screenX, true);
		Seconds(1);
		// Easing by deltaTime: 1 - (59/60)^60 of the way to 15 degrees.
		Assert.Equal(side * 15 * (1 - System.Math.Pow(59.0 / 60, 60)), Bank, 1);
		Point(0, false);
		Seconds(1);
		// A second after Fire1 is released the bank keeps its sign and is under 6 degrees, so the
		// ship levels out gradually and doesn't snap back.
		Assert.InRange(Bank * side, 0.1f, 6);
	}

	[Fact]
	public void DamageShowsOnTheBarAndKillsTheShipAtZero ()
	{
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		spaceshipHealth health = Ship.GetComponent<spaceshipHealth>();
		health.TakeDamage(30);
		Seconds(0.1f);
		Assert.Equal(70, health.health);
		// 30 of 100 lost gives 0.3 of the 720 × 0.78 bar, drawn downwards.
		Assert.Equal(-720 * 0.78f * 0.3f, GameObject.Find("hpBar").guiTexture.pixelInset.height, 2);
		health.TakeDamage(70);
		// No frame has run since the fatal hit, so the ship is gone at once and the explosion
		// takes its place.
		Assert.Null(Ship);
		Assert.Equal(new Vector3(0, 1.2f, -13), GameObject.Find("explosion(Clone)").transform.position);
		Assert.Equal(0, GameObject.Find("hpBar").GetComponent<healthBar>().percentage);
	}
}
