using UnityEngine;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh stage with a GameManger, a GlobalManager and the player at the origin.
/// </summary>
public abstract class Scene
{
	protected readonly GameManger manager;
	protected readonly PlayerCharacter player;

	protected Scene()
	{
		Application.LoadLevel("Stage1");
		Time.timeScale = 1;
		SaveManager.heart = 3;
		manager = new GameObject("GameManger").AddComponent<GameManger>();
		manager.gameObject.AddComponent<GlobalManager>();
		player = new GameObject("Player").AddComponent<PlayerCharacter>();
		manager.currentPc = player;
		manager.currentPlayerGroup = player.gameObject;
	}

	/// <summary>
	/// An active object under an inactive parent, as scenes keep prefabs.
	/// </summary>
	protected static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.transform.parent = new GameObject("Prefabs").transform;
		prefab.transform.parent.gameObject.SetActive(false);
		return prefab;
	}

	/// <summary>
	/// An enemy at z 10 that the given move drives once the frames run.
	/// </summary>
	protected static T AddEnemy<T>() where T : MoveBase, new()
	{
		GameObject enemy = new GameObject("Enemy");
		enemy.transform.localPosition = new Vector3(0, 0, 10);
		T move = enemy.AddComponent<T>();
		enemy.AddComponent<Enemy>();
		return move;
	}
}
