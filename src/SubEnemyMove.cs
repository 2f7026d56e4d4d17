/*
 * Reports fast and very-fast times set in the inspector and a zero exit point, without computing
 * any path.
 */
using UnityEngine;

public class SubEnemyMove : MoveBase
{
	public float fastTime;
	public float veryFastTime;

	void Start() {
		
	}
	
	public override float GetFastTime() {
		return fastTime;
	}
	
	public override float GetVeryFastTime() {
		return veryFastTime;
	}
	
	public override Vector3 GetExitPoint() {
		return Vector3.zero;
	}


}
