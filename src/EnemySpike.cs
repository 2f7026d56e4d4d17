using UnityEngine;

public class EnemySpike : MonoBehaviour
{
	/// <summary>
	/// Flies off with the body's velocity, pushed out along its forward and toward the player.
	/// </summary>
	public void Emit(Vector3 inheritedVelocity, float accel, float accelToPlayer)
	{
		Vector3 toPlayer = GameManger.instance.currentPc.transform.position - transform.position;
		rigidbody.velocity = inheritedVelocity;
		rigidbody.AddForce(transform.forward * accel + toPlayer.normalized * accelToPlayer);
	}
}
