using UnityEngine;
using Xunit;

public class GeometricMoveTests : Scene
{
	/// <summary>
	/// Only the start shape and both centres are set; everything else keeps GeometricMove's
	/// defaults, which the tests below measure.
	/// </summary>
	GeometricMove AddCircleToLine()
	{
		GeometricMove move = AddEnemy<GeometricMove>();
		move.startGeometry = GeometricMove.GeometryType.Circle;
		move.startCenter = move.endCenter = new Vector3(0, 0, 10);
		return move;
	}

	[Fact]
	public void EnemyAtPathEndIsDestroyedAndCountedAsEscaped()
	{
		GeometricMove move = AddCircleToLine();
		ShootBehaviour shooter = move.gameObject.AddComponent<ShootBehaviour>();
		shooter.bullet = Prefab("Bullet");
		// ShootBehaviour writes the copy's rigidbody velocity, so the bullet prefab needs a
		// Rigidbody.
		shooter.bullet.AddComponent<Rigidbody>();

		Engine.Run(0.9f);
		Assert.True(move);
		Assert.True(shooter.shootEnabled);
		Assert.NotEmpty(Object.FindObjectsOfType<Rigidbody>());
		// 27 + 6 frames, about 1.1 s in all: the default path must end between 0.9 s and 1.1 s.
		Engine.Run(0.2f);

		// Passes once the component is destroyed, since a destroyed object converts to false.
		Assert.False(move);
		Assert.Equal(1, manager.escapedCount);
		Assert.Equal(0, manager.shotCount);
	}

	[Fact]
	public void PhaseThresholdsSwapWhenReversed()
	{
		// With no stay speed, progress halts as soon as the Stay phase begins.
		GeometricMove forward = AddCircleToLine();
		forward.stayAccel = 0;
		GeometricMove reversed = AddCircleToLine();
		reversed.stayAccel = 0;
		reversed.reverse = true;
		GeometricMove exiting = AddCircleToLine();
		exiting.exitAccel = 0;

		Engine.Run(2);

		// Forward, the Stay phase must begin near a third of the path. Reversed, with the
		// thresholds swapped, progress halts just under two thirds. With no exit speed, the
		// forward move halts just past two thirds, where Exit begins.
		Assert.InRange(forward.transPos, 0.33f, 0.4f);
		Assert.InRange(reversed.transPos, 0.6f, 0.66f);
		Assert.InRange(exiting.transPos, 0.66f, 0.7f);
		// None of the three reaches its end, so nothing is counted.
		Assert.Equal(0, manager.escapedCount);
	}

	[Fact]
	public void LoopTurnsBackAtTheEnd()
	{
		GeometricMove move = AddCircleToLine();
		move.loop = true;

		Engine.Run(1.5f);

		Assert.True(move);
		// The default path ends near 1 s, so half a second later a looping move must be back near
		// the middle and still alive.
		Assert.InRange(move.transPos, 0.45f, 0.55f);
	}

	[Fact]
	public void ExtraModeEndIsGameOver()
	{
		GlobalManager.instance.isExtraMode = true;
		// Must exist before the move ends: its instance lookup finds it in the scene and hides it,
		// and GameOver then shows it again.
		new GameObject("GameOverUI").AddComponent<GameOverUI>();
		GeometricMove move = AddCircleToLine();
		// Reversed, the path must still end within 1.1 s.
		move.reverse = true;

		Engine.Run(1.1f);

		Assert.False(move);
		// In extra mode the end is a game over, not an escape, so escapedCount stays 0 while
		// GameOver sets timeScale to 0.
		Assert.Equal(0, manager.escapedCount);
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameOverUI.instance.gameObject.activeSelf);
		Assert.Equal(GameOverUI.GameOverReason.ENEMY_HAS_GONE, GameOverUI.instance.reason);
	}

	[Fact]
	public void BrakeStopsTheEnemyWhereItIs()
	{
		GeometricMove move = AddCircleToLine();
		move.geoTransitionTime = 10;
		Engine.Run(1);
		move.BrakeAndStop();
		// 2.1 s gives the brake time to bring the move to rest; the further 10 s then shows it
		// stays there.
		Engine.Run(2.1f);
		float stopped = move.transPos;
		Engine.Run(10);

		Assert.False(move.isPlaying);
		// Exact equality: once stopped, transPos must not change at all.
		Assert.Equal(stopped, move.transPos);
		Assert.InRange(stopped, 0.1f, 0.3f);
		Assert.Equal(0, manager.escapedCount);
	}

	[Fact]
	public void PassingBehindThePlayerStopsShooting()
	{
		GeometricMove move = AddEnemy<GeometricMove>();
		move.startCenter = move.endCenter = new Vector3(0, 0, 5);
		move.startScales = move.endScales = new Vector3(10, 1, 1);
		// Start and end shapes match, so only the path itself matters; with this tilt the enemy is
		// expected to pass behind the player between 0.3 s and 0.6 s.
		move.startTiltVec = move.endTiltVec = new Vector3(0, 90, 0);
		ShootBehaviour shooter = move.gameObject.AddComponent<ShootBehaviour>();
		shooter.bullet = Prefab("Bullet");
		shooter.bullet.AddComponent<Rigidbody>();

		Engine.Run(0.3f);
		Assert.True(shooter.shootEnabled);
		Engine.Run(0.3f);

		Assert.False(shooter.shootEnabled);
	}

	[Fact]
	public void FastTimesFollowPhaseTimes()
	{
		GeometricMove move = AddCircleToLine();
		move.geoTransitionTime = 3;
		move.exitAccel = 0;
		Engine.Step();

		// 0.66 × 3 × 0.66 ≈ 1.307 s and 0.33 × 3 × 0.66 ≈ 0.653 s, compared to 3 decimals.
		Assert.Equal(0.66f * 3 * 0.66f, move.GetFastTime(), 3);
		Assert.Equal(0.33f * 3 * 0.66f, move.GetVeryFastTime(), 3);
	}

	[Fact]
	public void ExitPointIsWhereThePathEnds()
	{
		GeometricMove move = AddCircleToLine();
		move.endGeometry = GeometricMove.GeometryType.Circle;
		move.endTiltVec = new Vector3(0, 90, 0);
		move.startAngle = 90;
		move.endAngle = 180;
		move.startTransPos = 0.25f;
		move.transPos = 1;
		// deltaTime becomes 0, so the Step places the enemy at progress 1 without moving it on.
		Time.timeScale = 0;

		Engine.Step();

		Vector3 exit = move.GetExitPoint();
		Assert.Equal(0, (exit - move.transform.localPosition).magnitude, 3);
	}

	[Fact]
	public void RandomOffsetsLandBeforeEntry()
	{
		RandomGeometricMove first = AddEnemy<RandomGeometricMove>();
		RandomGeometricMove second = AddEnemy<RandomGeometricMove>();
		foreach (RandomGeometricMove move in new[] { first, second })
		{
			move.randomStartOffsetMin = new Vector3(-1, -1, 0);
			move.randomStartOffsetMax = new Vector3(1, 1, 0);
		}
		Time.timeScale = 0;

		Engine.Step();

		// Two independent Random.Range draws are almost never equal, so differing centres show
		// each move draws its own offset.
		Assert.NotEqual(first.startCenter.x, second.startCenter.x);
		Assert.InRange(first.startCenter.x, -1, 1);
		// The offset is applied before the first placement, so the enemy already stands at its
		// shifted centre.
		Assert.Equal(0, (first.transform.localPosition - first.startCenter).magnitude, 3);
	}
}

public class FlyingMoveTests : Scene
{
	[Fact]
	public void ParallelEntryMoveUpStayAndExit()
	{
		FlyingMove move = AddEnemy<FlyingMove>();
		move.stay = FlyingMove.StayType.MoveUp;
		ShootBehaviour shooter = move.gameObject.AddComponent<ShootBehaviour>();

		Engine.Step();
		Assert.Equal(20, move.transform.localPosition.x, 1);
		Engine.Run(4);
		// Precision 0 accepts any x that rounds to 0, so within half a unit.
		Assert.Equal(0, move.transform.localPosition.x, 0);
		Engine.Run(3);
		Assert.Equal(1, move.transform.localPosition.y, 2);
		// A dot product below -0.9 means facing within about 26° of world -z.
		Assert.True(Vector3.Dot(move.transform.forward, Vector3.forward) < -0.9f);
		// About 14.1 s in all: the stay must be over and shooting turned off. The enemy is gone by
		// about 19.1 s.
		Engine.Run(7.1f);
		Assert.False(shooter.enabled);
		Engine.Run(5);

		Assert.False(move);
	}

	[Fact]
	public void FromBackEntryTurnsAtOnce()
	{
		FlyingMove move = AddEnemy<FlyingMove>();
		move.entry = FlyingMove.EntryType.FromBack;
		move.exit = FlyingMove.ExitType.ToFront;

		Engine.Step();
		Assert.Equal(-2, move.transform.localPosition.z, 0);
		Engine.Step();
		// Two frames in, the forward must already point straight down -z to 2 decimals.
		Assert.Equal(-1, move.transform.forward.z, 2);
		Engine.Run(3);

		// About 3.07 s in, the ToFront exit must have the enemy at z 10.
		Assert.Equal(10, move.transform.localPosition.z, 2);
	}
}

public class BodyAttackMoveTests : Scene
{
	[Fact]
	public void FliesAtThePlayerFasterAndStagesOut()
	{
		BodyAttackMove move = AddEnemy<BodyAttackMove>();
		move.gameObject.AddComponent<Rigidbody>();
		move.startLocalPosition = new Vector3(0, 0, 100);
		move.accel = 0.5f;
		move.homingTimeLimit = 1;

		Engine.Step();
		// One frame in, the first velocity must be a unit vector along -z.
		Assert.Equal(-1, move.firstVel.z, 3);
		Engine.Run(0.5f);
		Assert.True(move.rigidbody.velocity.z < -5);
		player.transform.position = new Vector3(50, 0, 50);
		Engine.Run(0.3f);
		Assert.True(move.rigidbody.velocity.x > 1);
		Engine.Run(0.3f);
		// About 1.13 s have passed, more than homingTimeLimit 1, so the heading must now stay
		// fixed even when the player jumps to the other side.
		Vector3 heading = move.rigidbody.velocity.normalized;
		player.transform.position = new Vector3(-50, 0, 50);
		Engine.Run(0.5f);
		Assert.Equal(1, Vector3.Dot(heading, move.rigidbody.velocity.normalized), 3);
		Engine.Run(1.5f);

		Assert.False(move);
		// This move's end counts as shot, not as escaped.
		Assert.Equal(1, manager.shotCount);
	}
}

public class TweenDrivenMoveTests : Scene
{
	[Fact]
	public void RushMovesStopsLookingAndEscapesAtTweenEnd()
	{
		RushMove move = AddEnemy<RushMove>();
		TweenPosition tween = move.gameObject.AddComponent<TweenPosition>();
		tween.to = new Vector3(0, 0, 30);
		tween.duration = 2;
		tween.callWhenFinished = "OnTweenEnd";
		move.lookToTarget = move.gameObject.AddComponent<LookToTarget>();
		move.rushStartTime = 0.5f;

		Engine.Run(1);
		// The tween stub moves linearly from (0,0,0): 30 frames of 1/30 s are half of 2 s, so z is
		// 15.
		Assert.Equal(15, move.transform.localPosition.z, 0);
		Assert.False(move.lookToTarget.enabled);
		// 2 s × 0.66 = 1.32 s.
		Assert.Equal(2 * 0.66f, move.GetFastTime(), 3);
		// The tween reaches its end near 2 s. The extra 0.1 s covers rounding in its summed frame
		// times before OnTweenEnd ends the move.
		Engine.Run(1.1f);

		Assert.False(move);
		Assert.Equal(1, manager.escapedCount);
	}

	[Fact]
	public void RushBrakeAndStopStopTheTweens()
	{
		MoveBase braked = AddEnemy<RushMove>();
		braked.gameObject.AddComponent<TweenPosition>().to = new Vector3(0, 0, 30);
		MoveBase stopped = AddEnemy<RushMove>();
		stopped.gameObject.AddComponent<TweenPosition>().to = new Vector3(0, 0, 30);

		Engine.Run(0.5f);
		braked.BrakeAndStop();
		stopped.Stop();
		// The default tween duration is 1 s, so both stand at z 15 after 0.5 s and must still be
		// there a second later.
		Engine.Run(1);

		Assert.Equal(15, braked.transform.localPosition.z, 0);
		Assert.Equal(15, stopped.transform.localPosition.z, 0);
	}

	[Fact]
	public void TweenMoveTimesStopAndEnd()
	{
		TweenMove move = AddEnemy<TweenMove>();
		TweenPosition tween = move.gameObject.AddComponent<TweenPosition>();
		tween.delay = 1;
		tween.to = new Vector3(0, 0, 30);
		move.gameObject.AddComponent<TweenRotation>().callWhenFinished = "OnTweenEnd";
		TweenMove stopped = AddEnemy<TweenMove>();
		stopped.gameObject.AddComponent<TweenPosition>().to = new Vector3(0, 0, 30);

		Engine.Run(0.5f);
		stopped.Stop();
		// 0.66 and 0.33 of 3 s. Here 3 s equals the tweens' delays and durations added up: 1 + 1
		// for position, 1 for rotation.
		Assert.Equal(3 * 0.66f, move.GetFastTime(), 3);
		Assert.Equal(3 * 0.33f, move.GetVeryFastTime(), 3);
		// 1.1 s in all: the rotation tween's callback at 1 s ends the move while the delayed
		// position tween is still playing.
		Engine.Run(0.6f);

		Assert.False(move);
		Assert.Equal(1, manager.escapedCount);
		Assert.Equal(15, stopped.transform.localPosition.z, 0);
	}

	[Fact]
	public void TweenMoveEndInExtraModeIsGameOver()
	{
		GlobalManager.instance.isExtraMode = true;
		new GameObject("GameOverUI").AddComponent<GameOverUI>();
		AddEnemy<TweenMove>().gameObject.AddComponent<TweenPosition>().callWhenFinished = "OnTweenEnd";

		// The default 1 s tween calls OnTweenEnd before 1.1 s, and in extra mode that is a game
		// over, not an escape.
		Engine.Run(1.1f);

		Assert.Equal(0, Time.timeScale);
		Assert.True(GameOverUI.instance.gameObject.activeSelf);
		Assert.Equal(0, manager.escapedCount);
	}
}

public class SmallMoveTests : Scene
{
	[Fact]
	public void SpiderDropsFromAboveWithABounce()
	{
		SpiderMove move = AddEnemy<SpiderMove>();

		Engine.Step();
		Assert.Equal(3, move.transform.localPosition.y, 3);
		Engine.Run(1);

		// A second later it must have come down to y 0.
		Assert.Equal(0, move.transform.localPosition.y, 3);
	}

	[Fact]
	public void SubEnemyGivesItsTimesAndTheOrigin()
	{
		SubEnemyMove move = AddEnemy<SubEnemyMove>();
		move.fastTime = 2;
		move.veryFastTime = 1;
		Engine.Step();

		Assert.Equal(2, move.GetFastTime());
		Assert.Equal(1, move.GetVeryFastTime());
		// These times come straight from the fields, and the exit point expected is the origin.
		Assert.Equal(Vector3.zero, move.GetExitPoint());
	}
}

public class BurstBehaviourTests : Scene
{
	/// <summary>
	/// An enemy with one spike on its body, carried along by a group moving 6 units a second.
	/// </summary>
	static BurstBehaviour AddBurstingEnemy(int hp)
	{
		GameObject group = new GameObject("Group");
		group.AddComponent<Scroller>().speed = new Vector3(0, 0, 0.1f);
		SubEnemyMove move = AddEnemy<SubEnemyMove>();
		move.transform.parent = group.transform;
		Enemy enemy = move.GetComponent<Enemy>();
		enemy.hp = hp;
		enemy.animator = move.gameObject.AddComponent<Animator>();
		BurstBehaviour burst = move.gameObject.AddComponent<BurstBehaviour>();
		burst.enemyScript = enemy;
		// With both accelerations 0, Emit adds no force, so a spike's velocity is exactly what it
		// inherited.
		burst.burstAccel = burst.burstAccelToPlayer = 0;
		burst.mainBody = new GameObject("Body");
		burst.mainBody.transform.parent = move.transform;
		GameObject spike = new GameObject("Spike");
		// Emit writes the spike's rigidbody velocity.
		spike.AddComponent<Rigidbody>();
		spike.transform.parent = burst.mainBody.transform;
		burst.spikes = new[] { spike.AddComponent<EnemySpike>() };
		return burst;
	}

	[Fact]
	public void SpikesFlyOffWithTheBodysVelocity()
	{
		BurstBehaviour burst = AddBurstingEnemy(0);
		MoveBase move = burst.GetComponent<MoveBase>();
		Engine.Step();
		// The Animator stub records triggers in order, so exactly one QuietMove must have been
		// sent.
		Assert.Equal(new[] { "QuietMove" }, burst.enemyScript.animator.triggers);

		burst.StartBusrt();
		Assert.False(move.enabled);
		Engine.Run(0.5f);
		Assert.InRange(burst.mainBody.transform.localScale.x, 0.7f, 0.75f);
		Engine.Run(0.2f);

		Assert.Equal(1, burst.mainBody.transform.localScale.x, 3);
		// The spike must now hang under the enemy's parent, the scrolling group, carrying the
		// body's 6 units a second.
		Assert.Equal(burst.transform.parent, burst.spikes[0].transform.parent);
		Assert.Equal(6, burst.spikes[0].rigidbody.velocity.z, 2);
		burst.EndBurst();
		burst.StartBusrt();
		// After EndBurst the move is enabled again, and a second StartBusrt must not turn it off.
		Assert.True(move.enabled);
		burst.OnExit(0.5f);
		Engine.Run(0.6f);
		// 0.6 s after OnExit(0.5), the spike's rigidbody must be gone.
		Assert.False(burst.spikes[0].rigidbody);
	}

	[Fact]
	public void NoBurstAboveZeroHpAndNoVelocityWhenNotInherited()
	{
		BurstBehaviour alive = AddBurstingEnemy(1);
		BurstBehaviour still = AddBurstingEnemy(0);
		still.inheritVelocity = false;
		Engine.Step();

		alive.StartBusrt();
		still.StartBusrt();
		Engine.Run(0.7f);

		// At hp 1 no burst happens, so the spike stays on the body.
		Assert.Equal(alive.mainBody.transform, alive.spikes[0].transform.parent);
		// Without inherited velocity and with zero accelerations, the spike must stay exactly
		// still.
		Assert.Equal(Vector3.zero, still.spikes[0].rigidbody.velocity);
	}
}
