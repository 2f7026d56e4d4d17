using UnityEngine;

public class Enemy : MonoBehaviour
{
	public int hp = 1;
	public Animator animator;
	public bool moving;

	void Start()
	{
		// Nothing else starts a move.
		moving = true;
		GetComponent<MoveBase>().ExecuteEntry();
	}

	/// <summary>
	/// Stops the move and reports the enemy as shot, or as escaped.
	/// </summary>
	public void OnDead(bool escaped)
	{
		moving = false;
		GameManger.instance.OnEnemyDead(escaped);
	}
}
