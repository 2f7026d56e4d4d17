/*
 * Fires a copy of the bullet prefab straight at the current player every interval seconds while
 * shootEnabled is set.
 */
using UnityEngine;

public class ShootBehaviour : MonoBehaviour
{
	public bool shootEnabled;
	public GameObject bullet;
	public float interval = 1.0f;
	public float bulletSpeed = 10.0f;
	float wait;

	void Update()
	{
		if (!shootEnabled) return;

		wait -= Time.deltaTime;
		// wait starts at 0, so the first shot leaves on the first enabled frame.
		if (wait > 0) return;
		wait = interval;

		// 自機を狙って撃つ
		Vector3 toPlayer = GameManger.instance.currentPc.transform.position - transform.position;
		GameObject shot = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
		shot.rigidbody.velocity = toPlayer.normalized * bulletSpeed;
	}
}
