/*
 * Times an enemy by its UITweener components and decides what happens when a tween ends.
 */
using UnityEngine;

public class TweenMove : MoveBase {

	UITweener[] tweens;
	float calculatedTweenTime;
	
	//　速い時間と、とても速い時間の比率
	public float[] evaluateCoefficient = new float[]{0.33f, 0.66f};
	
	// Use this for initialization
	void Awake () {
		calculatedTweenTime = 0;
		tweens = GetComponents<UITweener>();
		
		for(int i=0; i<tweens.Length; i++) {
			// Each tween counts its duration plus its delay. Tweens of 2 s with a 0.5 s delay and
			// of 3 s give 5.5 s, so GetFastTime returns 3.63 and GetVeryFastTime returns 1.815.
			calculatedTweenTime += tweens[i].duration + tweens[i].delay;
		}
	}
	
	public override void ExecuteEntry() {}
	public override void ExecuteStay() {}
	public override void ExecuteExit() {}
	
	public override float GetFastTime() {
		return calculatedTweenTime * evaluateCoefficient[1];
	}
	
	public override float GetVeryFastTime() {
		return calculatedTweenTime * evaluateCoefficient[0];
	}
	
	public override void Stop() {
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

		// 倒されたことを通知（逃げられた判定）
		if(GlobalManager.instance.isExtraMode)
		{
			// In extra mode the game ends and the object is left in place; otherwise it is
			// destroyed and reported with OnDead(true).
			GameOverUI.instance.SetGameOverreason(GameOverUI.GameOverReason.ENEMY_HAS_GONE);
			GameManger.instance.GameOver();
		}
		else
		{
			Destroy(gameObject);
			GetComponent<Enemy>().OnDead(true);
		}
	}
}
