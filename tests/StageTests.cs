/*
 * Tests stage and effect components. Each test builds objects on the Scene base, runs frames with
 * Engine.Step or Engine.Run, and checks positions, active state, lifetimes or console output.
 * SpawnTests use one shared Instanciator setup and read its copies back through their colliders.
 * StageTests cover wall emission, scrolling, rings, mesh merging and lightmap clearing.
 * EffectTests cover falling UI icons, random spin, character tilt and timed performance logging.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : Scene
{
	/// <summary>
	/// Returns the local z of every object found with a Collider. The spawner's prefab carries one,
	/// so the copies' spacing can be read here.
	/// </summary>
	static float[] SpawnedZ()
	{
		return Object.FindObjectsOfType<Collider>().Select(c => c.transform.localPosition.z).ToArray();
	}

	/// <summary>
	/// Settings: 2 warm-up copies, 10 units of z between copies, a 1-second start delay, and a cap
	/// of 4 copies.
	/// </summary>
	static Instanciator AddSpawner(bool orientFromSamePoint)
	{
		Instanciator spawner = new GameObject("Spawner").AddComponent<Instanciator>();
		spawner.pref = Prefab("Copy");
		spawner.pref.AddComponent<Collider>();
		spawner.warmUpNum = 2;
		spawner.zOffset = 10;
		spawner.startDelay = 1;
		spawner.totalCount = 4;
		spawner.orientFromSamePoint = orientFromSamePoint;
		return spawner;
	}

	[Fact]
	public void WarmUpCopiesThenTimedCopiesUpToTotalCount()
	{
		AddSpawner(false);

		// One step gives the two warm-up copies at z 0 and 10. Five seconds of timed copies then
		// stop at the cap of 4: 0, 10, 20, 30.
		Engine.Step();
		Assert.Equal(new float[] { 0, 10 }, SpawnedZ());
		Engine.Run(5);

		Assert.Equal(new float[] { 0, 10, 20, 30 }, SpawnedZ());
	}

	[Fact]
	public void SamePointCopiesAutoDestroyAndStop()
	{
		Instanciator spawner = AddSpawner(true);
		spawner.autoDestroyTime = 1.5f;

		// After 1.1 s there are three copies. After Stop and 3 more seconds with a 1.5 s
		// auto-destroy, all are gone and no new ones appear.
		Engine.Run(1.1f);
		Assert.Equal(new float[] { 0, 10, 20 }, SpawnedZ());
		spawner.Stop();
		Engine.Run(3);

		Assert.Empty(SpawnedZ());
	}

	[Fact]
	public void PooledEffectRewindsAndIsReused()
	{
		Instanciator spawner = AddSpawner(true);
		spawner.useObjectPool = true;
		spawner.totalCount = 2;
		spawner.autoDestroyTime = 0.5f;
		ObjectPoolParticleEffect effect = spawner.pref.AddComponent<ObjectPoolParticleEffect>();
		effect.particles = new[] { spawner.pref.AddComponent<ParticleSystem>() };
		ObjectPool pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();

		Engine.Run(1);
		ObjectPoolParticleEffect[] copies = Object.FindObjectsOfType<ObjectPoolParticleEffect>();
		Assert.Equal(2, copies.Length);
		// Copy 1's particle time is set to 2 and it is released 0.5 s later. The pool then hands
		// back that same object, active again with time 0. Each copy keeps its own ParticleSystem.
		copies[1].particles[0].time = 2;
		copies[1].ReleaseDelay(0.5f);
		Engine.Run(0.6f);
		Assert.False(copies[1].gameObject.activeSelf);
		GameObject reused = pool.GetGameObject(spawner.pref, Vector3.zero, Quaternion.identity);

		Assert.Same(copies[1].gameObject, reused);
		Assert.True(reused.activeSelf);
		Assert.Equal(0, copies[1].particles[0].time);
		Assert.NotSame(copies[0].particles[0], copies[1].particles[0]);
	}
}

public class StageTests : Scene
{
	[Fact]
	public void WallSetEvery20UnitsRemovedAfter16Seconds()
	{
		GameObject stage = new GameObject("Stage1");
		stage.AddComponent<WallEmitter>().wallSet = Prefab("WallSet");
		stage.GetComponent<WallEmitter>().wallSet.AddComponent<WallSet>();
		GameObject group = new GameObject("PlayerGroup");

		// The group is at z 5 and then z 25. This yields sets at z 40 and 60, 20 apart, parented
		// to the stage, with x within ±2. All are removed by 16.1 s.
		group.transform.position = new Vector3(0, 0, 5);
		Engine.Step();
		group.transform.position = new Vector3(0, 0, 25);
		Engine.Step();
		Engine.Step();

		WallSet[] sets = Object.FindObjectsOfType<WallSet>();
		Assert.Equal(new float[] { 40, 60 }, sets.Select(s => s.transform.position.z));
		Assert.Equal(stage.transform, sets[0].transform.parent);
		Assert.InRange(sets[1].transform.position.x, -2, 2);
		Engine.Run(16.1f);
		Assert.Empty(Object.FindObjectsOfType<WallSet>());
	}

	[Fact]
	public void ScrollerMovesPerSixtiethAndStops()
	{
		Scroller scroller = player.gameObject.AddComponent<Scroller>();
		scroller.speed = new Vector3(0, 0, 1);
		new GameObject("Rain").AddComponent<RainScript>();

		// At speed 1, 1/30 s moves the player 2 units, which is 1 per sixtieth of a second. The
		// rain object sits at y 110 at the player's z. After Stop, a further step leaves z at 2.
		Engine.Step(1 / 30f);
		Assert.Equal(2, player.transform.position.z, 3);
		Assert.Equal(new Vector3(0, 110, 2).ToString(), GameObject.Find("Rain").transform.position.ToString());
		scroller.Stop();
		Engine.Step();

		Assert.Equal(2, player.transform.position.z, 3);
	}

	[Fact]
	public void RingIsDestroyedHalfASecondAfterItsFirstTrigger()
	{
		Ring ring = new GameObject("Ring").AddComponent<Ring>();
		Engine.Step();

		// The ring gets a null collider. A second trigger at 0.4 s does not restart the timer, so
		// the ring is gone by 0.6 s.
		ring.OnTriggerEnter(null);
		Engine.Run(0.4f);
		Assert.True(ring);
		ring.OnTriggerEnter(null);
		Engine.Run(0.2f);

		Assert.False(ring);
	}

	[Fact]
	public void MeshMergeJoinsTheChildrenWithTheTargetMaterial()
	{
		Material target = new Material();
		GameObject merged = new GameObject("Merged");
		merged.AddComponent<MeshRenderer>();
		merged.AddComponent<MeshFilter>();
		merged.AddComponent<MeshMerge>().targetMaterial = target;
		GameObject[] parts = new GameObject[2];
		// Both children sit at z 5 with a vertex at (1,0,0). Only the one using the target
		// material is merged, giving one vertex at (1,0,5). That child is deactivated and the
		// other stays active.
		for (int i = 0; i < 2; i++)
		{
			parts[i] = new GameObject("Part");
			parts[i].transform.parent = merged.transform;
			parts[i].transform.position = new Vector3(0, 0, 5);
			parts[i].AddComponent<MeshRenderer>().sharedMaterial = i == 0 ? target : new Material();
			parts[i].AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(1, 0, 0) } };
		}

		Engine.Step();

		Assert.Equal(new Vector3(1, 0, 5).ToString(), merged.GetComponent<MeshFilter>().mesh.vertices.Single().ToString());
		Assert.False(parts[0].activeSelf);
		Assert.True(parts[1].activeSelf);
		Assert.Same(target, merged.renderer.material);
	}

	[Fact]
	public void RemoveLightMapClearsEveryRenderer()
	{
		MeshRenderer renderer = new GameObject("Wall").AddComponent<MeshRenderer>();
		// The assert checks that the index goes from 2 to -1.
		renderer.lightmapIndex = 2;
		new GameObject("Stage").AddComponent<RemoveLightMap>();

		Engine.Step();

		Assert.Equal(-1, renderer.lightmapIndex);
	}
}

public class EffectTests : Scene
{
	[Fact]
	public void NGUIPhysicsFallsWithGravityPerFrame()
	{
		NGUIPhysics physics = new GameObject("Icon").AddComponent<NGUIPhysics>();

		// Heights after each step are -1, -3 and -6, so each frame falls 1 more unit than the
		// last.
		float[] heights = Enumerable.Range(0, 3).Select(i => { Engine.Step(); return physics.transform.localPosition.y; }).ToArray();

		Assert.Equal(new float[] { -1, -3, -6 }, heights);
	}

	[Fact]
	public void RandomizeRotateTurnsOnceAtARandomDuration()
	{
		RandomizeRotate rotate = new GameObject("Star").AddComponent<RandomizeRotate>();
		rotate.tween = rotate.gameObject.AddComponent<TweenRotation>();

		Engine.Step();

		// The duration falls between 1 and 4, and the z rotation spans a full 360 degrees.
		Assert.InRange(rotate.tween.duration, 1, 4);
		Assert.Equal(360, rotate.tween.to.z - rotate.tween.from.z, 3);
	}

	[Fact]
	public void CharacterTiltClampsDecaysAndPosesTheLegs()
	{
		CharacterAnimation character = new GameObject("Character").AddComponent<CharacterAnimation>();
		character.LThigh = character.RThigh = new GameObject("Thigh").transform;
		character.hip = new GameObject("Hip").transform;

		// AddTilt(2) reads back as 0.9 after one step, and a tilt of 0.0011 becomes exactly 0 on
		// the next step.
		character.AddTilt(2);
		Engine.Step();
		Assert.Equal(0.9f, character.tilt, 4);
		Vector3 expected = Quaternion.Euler(1.52f, -6.1f + 9, 21.2f) * Vector3.forward;
		Assert.Equal(0, (character.hip.localRotation * Vector3.forward - expected).magnitude, 4);
		character.tilt = 0.0011f;
		Engine.Step();

		Assert.Equal(0, character.tilt);
	}

	[Fact]
	public void PerformanceCheckPrintsAt3_6And9Seconds()
	{
		new GameObject("Check").AddComponent<PerformanceCheck>();
		// Console output is captured in the writer and restored in finally, even if an assert
		// fails. After 5 s it holds 12 tagged lines. After 10 s it holds three collider lines and
		// three SetActive-true lines.
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		try
		{
			Engine.Run(5);
			Assert.Equal(12, output.ToString().Split('\n').Count(l => l.StartsWith("[PerformanceCheck]")));
			Engine.Run(5);
		}
		finally
		{
			System.Console.SetOut(console);
		}

		string[] lines = output.ToString().Split('\n');
		Assert.Equal(3, lines.Count(l => l.StartsWith("[PerformanceCheck]collider:")));
		Assert.Equal(3, lines.Count(l => l.StartsWith("[PerformanceCheck] SetActive-true:")));
	}
}
