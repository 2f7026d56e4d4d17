/*
 * Launches the object straight at the current pc, bends its path toward it for a limited time and
 * angle, then removes it. ExecuteEntry must run first: it resets the position, sets the target,
 * the launch velocity and the moving flag that Update checks, and schedules StageOut.
 */
using UnityEngine;

public class BodyAttackMove : MoveBase
{
	public float homingRate = 2;
	public float homingTimeLimit = 2;
	public float homingAngleLimit = 90;
	public float speed = 1;
	public float maxSpeed = 10;
	public float stageOutTime = 3;
	public Vector3 startLocalPosition;
	float lifeTime;
	public Vector3 firstVel;
	public GameObject targetEnemy;
	public float accel;
	public bool lookTarget;
	bool moving;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (moving) {
			lifeTime += Time.deltaTime;
			
			if(rigidbody.velocity.magnitude < maxSpeed)
			{
				rigidbody.velocity += rigidbody.velocity.normalized * accel;
			}

			// 目的地のenemyを見る
			Vector3 toTarget = targetEnemy.transform.position - transform.position;
			// Angle in radians between the launch velocity and the line to the target; the clamp
			// keeps rounding from making Acos return NaN. A target at (1,0,1) from a launch along
			// +z gives 45°, inside the default 90° limit.
			float velAngle = Mathf.Acos(Mathf.Clamp(Vector3.Dot(firstVel, toTarget) / (firstVel.magnitude * toTarget.magnitude), -1, 1));

			if(lifeTime < homingTimeLimit && velAngle < homingAngleLimit * Mathf.Deg2Rad)
			{
				// ホーミング動作
				Vector3 curVel = rigidbody.velocity;
				Vector3 homingVel = curVel + toTarget * homingRate;
				// Rescaling to curVel's length turns the velocity toward the target without
				// changing its speed.
				rigidbody.velocity = homingVel.normalized * curVel.magnitude;
				if(lookTarget)
				{
					transform.LookAt(targetEnemy.transform.position);
				}
			}

		}
	
	}
	
	
	public override void ExecuteEntry ()
	{
		transform.localPosition = this.startLocalPosition;
		pc = GameManger.instance.currentPc;

		targetEnemy = pc.gameObject;

		// 移動する
		rigidbody.velocity = this.firstVel = (targetEnemy.transform.position - transform.position).normalized * speed;

		moving = true;




		
		// しばらくしてステージ外へ移動
		Invoke("StageOut", stageOutTime);
	}
	
	public void StageOut()
	{
		
		// 削除
		Destroy(gameObject);
		
		// 倒されたことを通知（撃たれた判定）
		GetComponent<Enemy>().OnDead(false);
		

	}
	
	
	
		
}
