using UnityEngine;

/// <summary>
/// Does the engine's part: builds the first stage from the game's classes, runs its frames and
/// prints what happens each second, then pauses and resumes.
/// </summary>
static class Program
{
	static void Main()
	{
		Application.LoadLevel("Stage1");

		// Prefabs are kept under an inactive object, so only their copies run.
		GameObject prefabs = new GameObject("Prefabs");
		GameObject wallSet = new GameObject("WallSet");
		wallSet.AddComponent<WallSet>();
		wallSet.transform.parent = prefabs.transform;
		GameObject bullet = new GameObject("Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.transform.parent = prefabs.transform;
		prefabs.SetActive(false);

		GameManger manager = new GameObject("GameManger").AddComponent<GameManger>();
		manager.gameObject.AddComponent<GlobalManager>();
		manager.currentPlayerGroup = new GameObject("PlayerGroup");
		manager.currentPlayerGroup.AddComponent<Scroller>().speed = new Vector3(0, 0, 0.1f);
		GameObject player = new GameObject("Player");
		player.transform.parent = manager.currentPlayerGroup.transform;
		manager.currentPc = player.AddComponent<PlayerCharacter>();

		new GameObject("Stage1").AddComponent<WallEmitter>().wallSet = wallSet;
		new GameObject("Rain").AddComponent<RainScript>();

		// An enemy ahead of the player that turns from a circle into a line and leaves at its end.
		GameObject enemy = new GameObject("Enemy");
		enemy.transform.parent = manager.currentPlayerGroup.transform;
		GeometricMove move = enemy.AddComponent<GeometricMove>();
		move.startGeometry = GeometricMove.GeometryType.Circle;
		move.endGeometry = GeometricMove.GeometryType.Line;
		move.startCenter = new Vector3(0, 1, 10);
		move.endCenter = new Vector3(-4, 1, 10);
		move.startScales = new Vector3(3, 2, 1);
		move.endScales = new Vector3(8, 1, 1);
		move.geoTransitionTime = 8;
		enemy.AddComponent<ShootBehaviour>().bullet = bullet;
		enemy.AddComponent<Enemy>();

		new GameObject("PauseWindow").AddComponent<UISprite>().gameObject.AddComponent<PauseWindow>();
		new GameObject("Dialog").AddComponent<Dialog>();
		new GameObject("GameOverUI").AddComponent<GameOverUI>();

		for (int second = 1; second <= 10; second++)
		{
			Engine.Run(1);
			GameObject alive = GameObject.Find("Enemy");
			MonoBehaviour.print(string.Format("{0,2} s: player z {1:F1}, wall sets {2}, enemy {3}, shots {4}, enemies shot {5}, escaped {6}",
				second, player.transform.position.z, Object.FindObjectsOfType<WallSet>().Length,
				alive ? alive.transform.position.ToString() : "gone", Object.FindObjectsOfType<Rigidbody>().Length,
				manager.shotCount, manager.escapedCount));
		}

		manager.TogglePause();
		Engine.Run(1);
		MonoBehaviour.print(string.Format("paused 1 s: player z {0:F1}, pause window shown {1}", player.transform.position.z, PauseWindow.instance.gameObject.activeSelf));
		manager.TogglePause();
		Engine.Run(1);
		MonoBehaviour.print(string.Format("resumed 1 s: player z {0:F1}, pause window shown {1}", player.transform.position.z, PauseWindow.instance.gameObject.activeSelf));
	}
}
