/*
 * Moves an enemy along a path that blends one shape (line, circle or sine curve) into another as
 * the progress value transPos runs from 0 to 1. startStayPos and endStayPos split that range into
 * Enter, Stay and Exit phases, each with its own speed multiplier, and the phases switch shooting
 * on and off. ExecuteEntry must run first; after that, Update advances progress each frame while
 * the Enemy is moving. When progress leaves 0–1, the path either turns back or ends.
 */
using UnityEngine;

public class GeometricMove : MoveBase
{
	State state;
	
	// 開始時に加速なし
	public enum EntryType {None};
	EntryType entry;
	
	public enum StayType {None};
	StayType stay;
	
	// 離脱時は加速なし
	public enum ExitType {None};
	ExitType exit;
	
	
	public enum GeometryType {Line, Circle, SineCurve};
	public GeometryType startGeometry;
	public GeometryType endGeometry;
	
	
	public Vector3 startCenter;
	public Vector3 endCenter;
	public Vector3 startTiltVec;
	public Vector3 endTiltVec;
	
	Quaternion startTilt;
	Quaternion endTilt;
	
	
	public Vector3 startScales = new Vector3(1,1,1);
	public Vector3 endScales = new Vector3(1,1,1);
	
	public float startTransPos;
	public float transPos;
	public float startAngle;
	
	Transform lookToTarget;
	
	
	
	public bool loop;
	public bool reverse;
	/// <summary>
	/// +1 while progress rises, -1 while it falls; it is flipped whenever a looping path turns
	/// around.
	/// </summary>
	int transitionDirection;

	ShootBehaviour shootBehaviour;

	public float geoTransitionTime = 1.0f;
	
	public float startStayPos = 0.33f;
	public float endStayPos = 0.66f;
	
	public bool exitInPlayerBack = true;
	
	public float endAngle = 360;
	
	public float entryAccel = 1.0f;
	public float stayAccel = 1.0f;
	public float exitAccel = 1.0f;

	/// <summary>
	/// At 0 the object moves at full speed and at 1 progress halts; BrakeAndStop tweens it from 0
	/// to 1.
	/// </summary>
	public float brake;

	Enemy enemyScript;
	
	public bool isLookToPlayer = true;

	public bool isPlaying;
	
	public float[] evaluateCoefficient = new float[]{0.33f, 0.66f};
	float calculatedTweenTime;
	
	LocalMove localMove;

	public override void ExecuteEntry ()
	{
		state = State.Enter;
		
		// 反対まわりに
		if (reverse) {
			// Reverse starts from the mirrored position, for example 0.2 becomes 0.8, and runs
			// toward 0.
			transPos = 1.0f - transPos;
			transitionDirection = -1;
		} else {
			transitionDirection = 1;
		}
		
		
		// 秒数を計算
		float startStay = startStayPos;
		float stayingState = endStayPos - startStayPos;
		float endStay = 1.0f - endStayPos;
		
		calculatedTweenTime = 0;
		// Each phase lasts its share of the range divided by its speed, and a non-positive speed
		// adds nothing. The defaults give 0.33 + 0.33 + 0.34 = 1 s; an entryAccel of 2 halves the
		// first term to 0.165.
		calculatedTweenTime += entryAccel > 0 ? geoTransitionTime * startStay / entryAccel : 0;
		calculatedTweenTime += stayAccel > 0 ? geoTransitionTime * stayingState / stayAccel : 0;
		calculatedTweenTime += exitAccel > 0 ? geoTransitionTime * endStay / exitAccel : 0;
		
		isPlaying = true;
		
		startTilt = Quaternion.Euler(startTiltVec);
		endTilt = Quaternion.Euler(endTiltVec);
		
		shootBehaviour = gameObject.GetComponent< ShootBehaviour>();
				
		if(shootBehaviour)
		{
			shootBehaviour.shootEnabled = true;
		}
		
		pc = GameManger.instance.currentPc;
		
		enemyScript = gameObject.GetComponent<Enemy>();
		lookToTarget = GameManger.instance.currentPc.transform;
		
		localMove = gameObject.GetComponent<LocalMove>();
		
		// Running Update once puts the object on its path immediately instead of a frame later.
		Update();

	}
	
	public override void ExecuteStay()
	{
		state = State.Stay;
		switch(stay)
		{
		case StayType.None: break;
		}
	}
	
	public override void ExecuteExit()
	{
		state = State.Exit;
		switch(exit)
		{
		case ExitType.None: 
			break;
		}
	}
	
	public override float GetFastTime() {
		// With the default coefficients and a 1 s run this returns 0.66 s, while GetVeryFastTime
		// returns 0.33 s; both need ExecuteEntry to have set calculatedTweenTime.
		return calculatedTweenTime * evaluateCoefficient[1];
	}
	
	public override float GetVeryFastTime() {
		return calculatedTweenTime * evaluateCoefficient[0];
	}
	
	public override Vector3 GetExitPoint() {
		float transitionDegrees = endAngle - startAngle;
		
		// The exit point is where progress ends: 1 on the end shape going forward, or 0 on the
		// start shape in reverse, each offset by startTransPos.
		if(!reverse) {
			return getPosition(startTransPos + 1.0f, endGeometry, endCenter, endTilt, endScales, startAngle , transitionDegrees);
		}
		else {
			return getPosition(startTransPos + 0.0f, startGeometry, startCenter, startTilt, startScales, startAngle , transitionDegrees);
		}
	}


	void Update ()
	{
		if(!enemyScript.moving)	return;
		
		float phaseAccel = this.entryAccel;
		switch(state)
		{
			case State.Stay: phaseAccel = this.stayAccel; break;
			case State.Exit: phaseAccel = this.exitAccel; break;
		}
		phaseAccel *= transitionDirection;
		
		
		// 時間進行
		if(this.isPlaying)
			transPos += phaseAccel * (1.0f - brake) * (Time.deltaTime / geoTransitionTime);
				
		// (1)行きつくとこまで行った場合（loop処理）
		if (transPos < 0 || transPos > 1) {
			if (loop) {
				// Clamping and turning around makes a looping object ping-pong along its path.
				transPos = Mathf.Clamp(transPos, 0 ,1);
				transitionDirection *= -1;
			}
			// (2)ループなしの場合、消滅
			else {
				
				// A braking enemy that runs off the end stops instead of leaving.
				if(brake > 0.0f)
				{
					Stop();
					return;
				}
				else
				{
					Destroy(gameObject);
					
					// 倒されたことを通知（逃げられた判定）
					if(GlobalManager.instance.isExtraMode)
					{
						GameOverUI.instance.SetGameOverreason(GameOverUI.GameOverReason.ENEMY_HAS_GONE);
						GameManger.instance.GameOver();
					}
					else
					{
						GetComponent<Enemy>().OnDead(true);
					}
					
					return;
				}
			}

		}

		
		
		/*
		 * 実際の移動処理
		 */
		float transitionDegrees = endAngle - startAngle;
		
		Vector3 startVec =	getPosition(startTransPos + transPos, startGeometry, startCenter, startTilt, startScales, startAngle , transitionDegrees);
		Vector3 endVec =	getPosition(startTransPos + transPos, endGeometry, endCenter, endTilt, endScales, startAngle, transitionDegrees);
		
		// Blends the start and end shapes by progress; at transPos 0 this is purely the start shape
		// and at 1 the end shape.
		transform.localPosition = (1.0f - transPos) * startVec + transPos * endVec;
	
		
		// 画面外に消えたら
		if(exitInPlayerBack)
		{
			// Once the object is behind the pc in local z, it switches straight to Exit and stops
			// shooting, whatever its progress.
			if(transform.localPosition.z < pc.transform.localPosition.z)
			{
				state = State.Exit;
				if(shootBehaviour)
				{
					shootBehaviour.shootEnabled = false;
				}
			}
		}

		switch(state)
		{
			case State.Enter:
				if(isLookToPlayer) transform.LookAt(GameManger.instance.currentPc.transform.position);
				// The threshold depends on direction: rising progress enters Stay past
				// startStayPos and falling progress past endStayPos; shooting turns back on at
				// that point.
				if((transitionDirection == 1 && transPos > startStayPos) || (transitionDirection == -1 && transPos < endStayPos)) {
					
					state = State.Stay;
					
					if(shootBehaviour) {
						shootBehaviour.shootEnabled = true;
					}
				}
				// 射出
				break;
			case State.Stay:
				if(isLookToPlayer) transform.LookAt(GameManger.instance.currentPc.transform.position);
				if((transitionDirection == 1 && transPos > endStayPos) || (transitionDirection == -1 && transPos < startStayPos)) {
					state = State.Exit;
				}
				break;
			case State.Exit:
				if(isLookToPlayer) transform.LookAt(GameManger.instance.currentPc.transform.position);
				break;
		}
		
		if(localMove) {
			localMove.AddLocalMove();
		}

	}

	public override void BrakeAndStop() {
		
		if(localMove) {
			localMove = null;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 2.0f, "onupdate", "UpdateBrake"));
		// When brake reaches 1, progress no longer advances; Stop then clears isPlaying so that
		// transPos stays fixed.
		Invoke("Stop", 2.0f);
	}
	
	void UpdateBrake(float b) {
		brake = b;
	}
	
	public override void Stop() {
		isPlaying = false;
	}
	
	
	public static Vector3 getPosition(float t, GeometricMove.GeometryType geoType, Vector3 center, Quaternion tilt, Vector3 scales, float startAngle = 0 , float wholeAngle= 360.0f)
	{
		// t scales the sweep from startAngle. For example, a Circle with t 0.25, wholeAngle 360
		// and startAngle 0 sits at 90°, the point (0, scales.y, 0) before the tilt and center are
		// applied. A t past 1 continues the sweep and extends Line and SineCurve further along x.
		float radian = (t * wholeAngle + startAngle) * Mathf.Deg2Rad;
		
		Vector3 temp;
		switch(geoType)
		{
		case GeometryType.Line: temp = center + tilt * new Vector3(scales.x * t, 0, 0); break;
		case GeometryType.Circle: temp = center + tilt * new Vector3(scales.x * Mathf.Cos(radian), scales.y * Mathf.Sin(radian), 0); break;
		case GeometryType.SineCurve: temp = center + tilt * new Vector3(scales.x * t, scales.y * Mathf.Sin(radian), 0); break;
		default: temp = Vector3.zero; break;


		}
		
		return temp;
	}

}
