using UnityEngine;

public class GameOverUI : MonoBehaviour
{
	public enum GameOverReason { ENEMY_HAS_GONE }

	public GameOverReason reason;

	#region singleton

	static GameOverUI _instance;

	/// <summary>
	/// Like PauseWindow, it must start active in the scene and is hidden the first time it is
	/// looked up.
	/// </summary>
	public static GameOverUI instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GameOverUI>();
				_instance.gameObject.SetActive(false);
			}
			return _instance;
		}
	}
	#endregion

	public void SetGameOverreason(GameOverReason reason)
	{
		this.reason = reason;
	}
}
