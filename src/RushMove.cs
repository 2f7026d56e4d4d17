/*
 * Runs an enemy on its TweenPosition components. After rushStartTime it disables its LookToTarget.
 * When a tween reports its end, the object is destroyed and reported with OnDead(true).
 */
using UnityEngine;

public class RushMove : MoveBase {

	UITweener[] tweens;
	float calculatedTweenTime;
	public LookToTarget lookToTarget;
	
	public float rushStartTime;
	
	//　速い時間と、とても速い時間の比率
	public float[] evaluateCoefficient = new float[]{0.33f, 0.66f};
	
	// Use this for initialization
	void Awake () {
		calculatedTweenTime = 0;
		tweens = GetComponents<TweenPosition>();
		
		for(int i=0; i<tweens.Length; i++) {
			// Only durations are summed, so tween delays do not count toward the fast and
			// very-fast times.
			calculatedTweenTime += tweens[i].duration;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetCalculatedTweenTime() {
		
	}
	
	public override void ExecuteEntry() {
		Invoke("ExecuteStay", rushStartTime);
	}
	
	public override void ExecuteStay() {
		// 自動追尾
		if(lookToTarget) {
			lookToTarget.enabled = false;
		}
	}
	
	public override void ExecuteExit() {}
	
	public override float GetFastTime() {
		return calculatedTweenTime * evaluateCoefficient[1];
	}
	
	public override float GetVeryFastTime() {
		return calculatedTweenTime * evaluateCoefficient[0];
	}
	
	public override void Stop() {
		// Disabling every tween halts the movement where it is.
		for(int i=0; i<tweens.Length; i++) {
			tweens[i].enabled = false;
		}
	}
	
	public override void BrakeAndStop() {
		Stop();
	}
	
	void OnDisable() {
	}
	
	public void OnTweenEnd() {
		Destroy(gameObject);
		GetComponent<Enemy>().OnDead(true);
	}
}
