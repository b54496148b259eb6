/*
 * Builds level scenes, runs them frame by frame through Play's Seconds and Until helpers, and
 * checks enemy waves, the enemy and bullet pools, the scripted phases of three bosses and the boss
 * health bar. Each test starts a fresh level with Scenes.Level and then asserts on objects it
 * finds by tag, name or child path. Every Seconds call runs the seconds times 60 frames, rounded,
 * at a fixed 1/60 step, so the times below are exact frame counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	/// <summary>
	/// Each property searches the scene again on every read, so a count taken after more frames
	/// shows objects that have come out or gone since.
	/// </summary>
	static GameObject[] Bullets { get { return GameObject.FindGameObjectsWithTag("Bullet"); } }
	static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag("Enemy"); } }
	static GameObject Boss { get { return GameObject.FindGameObjectWithTag("Boss"); } }
	static spawnerMngr Waves { get { return GameObject.Find("enemy spawner").GetComponent<spawnerMngr>(); } }

	static Transform Gun (string name)
	{
		return Boss.transform.Find(name);
	}

	/// <summary>
	/// Maps an Euler angle from 0 to 360 onto -180 to 180, so 290 becomes -70, and signed turns
	/// such as -70 or 72 × side can be compared directly.
	/// </summary>
	static float Near (float degrees)
	{
		return degrees > 180 ? degrees - 360 : degrees;
	}

	[Fact]
	public void WavesWaitForTheDelayThenComeInSquadsOfThree ()
	{
		Scenes.Level("level1", 2);
		// 174 frames is just short of 3 s: no enemy is out yet, though the pool already holds 24.
		Seconds(2.9f);
		Assert.Empty(Enemies);
		Assert.Equal(24, Waves.spawnPool.Length);
		// 12 more frames reach 3.1 s, by which time exactly one squad of three is out.
		Seconds(0.2f);
		// Sorting by x puts the left flank, the leader and the right flank at indexes 0, 1 and 2.
		Vector3[] at = Enemies.Select(enemy => enemy.transform.position).OrderBy(p => p.x).ToArray();
		Assert.Equal(3, at.Length);
		Assert.Contains(at[1], Waves.spawners.Select(point => point.position));
		Assert.Equal(at[1] + new Vector3(-1, 0, 1), at[0]);
		Assert.Equal(at[1] + new Vector3(1, 0, 1), at[2]);
		// The next squad of the wave comes no sooner than spawnRate later.
		Seconds(0.4f);
		// At 3.5 s there are still three, and by 3.7 s a second squad has been added.
		Assert.Equal(3, Enemies.Length);
		Seconds(0.2f);
		Assert.Equal(6, Enemies.Length);
	}

	[Fact]
	public void AnEnemyIsReusedWithItsPrefabsHealthAndNoneComesWhenAllAreOut ()
	{
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		// At 0.1 s no wave enemy is out yet, so the counts below see only the enemies activated
		// here, which come from row 1 of spawnPool.
		Waves.ActivateEnemies(1, Vector3.zero, Quaternion.identity);
		GameObject first = Waves.spawnPool[1, 0];
		// Child 1 carries the health; lowering it to 2 makes the reset to 10 on reuse visible.
		first.transform.GetChild(1).GetComponent<enemieHealth>().health = 2;
		first.SetActive(false);
		Waves.ActivateEnemies(1, new Vector3(3, 0, 0), Quaternion.identity);
		Assert.True(first.active);
		Assert.Equal(new Vector3(3, 0, 0), first.transform.position);
		Assert.Equal(10, first.transform.GetChild(1).GetComponent<enemieHealth>().health);
		// Thirteen more requests plus the reused enemy make fourteen, yet only 12 end up active,
		// so a request that finds no idle entry activates nothing.
		for (int i = 0; i < 13; i++) Waves.ActivateEnemies(1, Vector3.zero, Quaternion.identity);
		Assert.Equal(12, Enemies.Length);
	}

	[Fact]
	public void BulletPoolFiresTheFirstIdleBulletAndNothingWhenAllAreOut ()
	{
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		bulletPool pool = GameObject.Find("bulletPool").GetComponent<bulletPool>();
		// 101 shots ask for one more bullet than the 100 expected to be active, so the last call
		// finds no idle bullet.
		for (int i = 0; i < 101; i++) pool.FireBullet(1, new Vector3(i, 0, 0), Quaternion.Euler(0, 90, 0));
		Assert.Equal(100, Bullets.Length);
		Assert.All(Bullets, bullet => Assert.Equal("big bullet(Clone)", bullet.name));
		Assert.Equal(90, GameObject.Find("big bullet(Clone)").transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void Boss2FliesInFromItsOwnStart ()
	{
		Scenes.Level("level1", 2);
		boss2movement moves = Boss.GetComponent<boss2movement>();
		moves.enabled = false;
		// With the script off for 120 frames, the position below shows whether the approach is
		// timed from the level's start or from enabling.
		Seconds(2);
		moves.enabled = true;
		Seconds(0.5f);
		// After 30 frames the boss is 29/60 of the way from 0 to -5, so the approach is timed from
		// enabling and not from the level's start.
		Assert.Equal(-5 * 29 / 60f, Boss.transform.position.z, 3);
		Seconds(0.6f);
		Assert.Equal(new Vector3(0, 1.2f, -5), Boss.transform.position);
	}

	[Fact]
	public void Boss2SwingsItsSideGunsWhileTheOthersFireFourAtATime ()
	{
		Scenes.Level("level1", 2);
		// At 306 frames the side guns are turned 70 degrees each way, and Near turns gun3's 290
		// into -70.
		Seconds(5.1f);
		Assert.Equal(70, Gun("gun0").rotation.eulerAngles.y, 2);
		Assert.Equal(-70, Near(Gun("gun3").rotation.eulerAngles.y), 2);
		// Bullets come in fours, each at a muzzle of gun1, gun2, gun4 or gun5, so the swinging
		// side guns fire none.
		Assert.Equal(0, Bullets.Length % 4);
		Vector3[] guns = new string[] { "gun1", "gun2", "gun4", "gun5" }.Select(gun => Gun(gun).position).ToArray();
		Assert.All(Bullets, bullet => Assert.Contains(bullet.transform.position, guns));
		Seconds(3.3f);
		Assert.InRange(Gun("gun0").rotation.eulerAngles.y, 0, 4);
	}

	[Fact]
	public void Boss2GoesToASideChargesThenFiresTheBeamWhileTurning ()
	{
		Scenes.Level("level1", 2);
		Seconds(10.5f);
		Transform charger = Boss.transform.Find("charger"), beam = Boss.transform.Find("beam");
		// Lerp clamps its third argument to 0..1, so x = 5 gives side 1 and x = -5 gives side -1,
		// and the product checks a distance of 2 to 8 from the centre on either side.
		float side = Mathf.Lerp(-1, 1, Boss.transform.position.x);
		Assert.True(charger.gameObject.activeSelf);
		Assert.InRange(Boss.transform.position.x * side, 2, 8);
		Seconds(1);
		Assert.False(charger.gameObject.activeSelf);
		Assert.True(beam.gameObject.activeSelf);
		Seconds(3);
		Assert.Equal(72 * side, Near(Boss.transform.rotation.eulerAngles.y), 1);
		Seconds(1.2f);
		Assert.False(beam.gameObject.activeSelf);
	}

	[Fact]
	public void Boss3FliesInChargesThenSpinsFiringFromGuns0And1 ()
	{
		Scenes.Level("level1", 3);
		Seconds(1);
		Assert.Equal(-5, Boss.transform.position.z, 3);
		Seconds(2);
		Assert.True(Gun("charger0").gameObject.activeSelf && Gun("charger1").gameObject.activeSelf);
		Seconds(1.6f);
		Assert.False(Gun("charger0").gameObject.activeSelf);
		Assert.NotEqual(0, Boss.transform.rotation.eulerAngles.z);
		// Bullets come in pairs from gun0 and gun1: 2 to 14 just after the spin starts, and 30 to
		// 42 after another 2.4 s.
		Assert.InRange(Bullets.Length, 2, 14);
		Assert.Equal(0, Bullets.Length % 2);
		Seconds(2.4f);
		Assert.InRange(Bullets.Length, 30, 42);
		Assert.InRange(Near(Boss.transform.rotation.eulerAngles.z), -10, 10);
	}

	[Fact]
	public void Boss3AimsGun2AtThePlayerWhileCharging ()
	{
		Scenes.Level("level1", 3);
		Until(() => Gun("charger2").gameObject.activeSelf);
		Seconds(0.1f);
		Vector3 toPlayer = GameObject.FindGameObjectWithTag("Player").transform.position - Gun("gun2").position;
		// Comparing unit vectors within 0.001 checks the aim without any Euler-angle wraparound.
		Assert.True(Vector3.Distance(toPlayer.normalized, Gun("gun2").TransformDirection(Vector3.forward)) < 0.001f);
	}

	[Fact]
	public void Boss5SlidesInAttacksThenIdlesFacingThePlayer ()
	{
		Scenes.Level("level1", 5);
		Animation animation = Boss.transform.Find("boss").animation;
		Seconds(1.5f);
		Assert.Equal(new Vector3(0, 1.2f, -7), Boss.transform.position);
		Seconds(0.7f);
		Assert.True(animation.IsPlaying("Attack1"));
		Assert.True(Gun("charger3").gameObject.activeSelf);
		Seconds(0.4f);
		Assert.False(Gun("charger3").gameObject.activeSelf);
		Assert.Equal(0, Bullets.Length % 4);
		Assert.NotEmpty(Bullets);
		Assert.All(Bullets, bullet => Assert.Equal(1.2f, bullet.transform.position.y));
		Seconds(3.2f);
		Assert.True(animation.IsPlaying("Idle"));
		Vector3 toPlayer = GameObject.FindGameObjectWithTag("Player").transform.position - Boss.transform.position;
		// The boss's y angle is 180 degrees off the direction to the player, and Near puts it in
		// the same range as the subtracted value.
		Assert.Equal(Quaternion.LookRotation(toPlayer).eulerAngles.y - 180, Near(Boss.transform.rotation.eulerAngles.y), 1);
	}

	[Fact]
	public void Boss5BeamAttacksChargeThenHoldFourFlatBeams ()
	{
		Scenes.Level("level1", 5);
		Animation animation = Boss.transform.Find("boss").animation;
		Until(() => Gun("charger7").gameObject.activeSelf);
		// Either of the two beam attacks may be the one charging.
		Assert.True(animation.IsPlaying("Attack2") || animation.IsPlaying("Attack4"));
		Seconds(1);
		Assert.False(Gun("charger7").gameObject.activeSelf);
		for (int i = 0; i < 4; i++) {
			Assert.True(Gun("beam" + i).gameObject.activeSelf);
			Assert.Equal(0, Near(Gun("beam" + i).rotation.eulerAngles.x), 3);
		}
		Seconds(2.1f);
		Assert.False(Gun("beam0").gameObject.activeSelf);
		Assert.True(animation.IsPlaying("Idle"));
	}

	/// <summary>
	/// The cap on Time.time bounds the wait at 60 s, and the assert then fails a phase that never
	/// comes.
	/// </summary>
	static void Until (System.Func<bool> seen)
	{
		while (!seen() && Time.time < 60) Engine.Frame();
		Assert.True(seen());
	}

	[Fact]
	public void BossBarGrowsWithTheBossesLostHealth ()
	{
		Scenes.Level("level1", 2);
		Seconds(0.1f);
		Boss.GetComponent<enemieHealth>().health = 250;
		Seconds(0.1f);
		// 720 × 0.78 is the full bar height; at health 250 the test expects 0.75 of it, drawn
		// downwards as a negative height.
		Assert.Equal(-720 * 0.78f * 0.75f, GameObject.Find("boss bar").guiTexture.pixelInset.height, 2);
	}
}
