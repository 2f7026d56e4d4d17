using UnityEngine;

/// <summary>
/// Game manager: the current player, pause, home, retry and game over.
/// </summary>
public class GameManger : MonoBehaviour
{
	public PlayerCharacter currentPc;
	public GameObject currentPlayerGroup;
	public int shotCount;
	public int escapedCount;

	#region singleton

	static GameManger _instance;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static GameManger instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GameManger>();
			}
			return _instance;
		}
	}
	#endregion

	/// <summary>
	/// Counts an enemy that was shot or that escaped.
	/// </summary>
	public void OnEnemyDead(bool escaped)
	{
		if (escaped)
		{
			escapedCount++;
		}
		else
		{
			shotCount++;
		}
	}

	/// <summary>
	/// Stops time and opens the pause window, or restarts time and closes it.
	/// </summary>
	public void TogglePause()
	{
		if (PauseWindow.instance.gameObject.activeSelf)
		{
			Time.timeScale = 1;
			PauseWindow.instance.Close();
		}
		else
		{
			Time.timeScale = 0;
			PauseWindow.instance.Open();
		}
	}

	public void GoHome()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Home");
	}

	/// <summary>
	/// Takes one heart and loads the current stage again.
	/// </summary>
	public void Retry()
	{
		SaveManager.heart--;
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void GameOver()
	{
		Time.timeScale = 0;
		GameOverUI.instance.gameObject.SetActive(true);
	}
}
