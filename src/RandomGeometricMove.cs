/*
 * Randomises a GeometricMove's path once in Awake: each axis of both centers gets its own offset,
 * the object is moved to the new start center, and the run time is jittered.
 */
using UnityEngine;

public class RandomGeometricMove : GeometricMove
{
	public Vector3 randomStartOffsetMin;
	public Vector3 randomStartOffsetMax;
	public Vector3 randomEndOffsetMin;
	public Vector3 randomEndOffsetMax;
	
	public float randomAngleOffset;
	
	public float randomTimeOffset;
	
	public bool randomReverse;
	
	void Awake () {
		startCenter.x += Random.Range(randomStartOffsetMin.x,randomStartOffsetMax.x);
		startCenter.y += Random.Range(randomStartOffsetMin.y,randomStartOffsetMax.y);
		startCenter.z += Random.Range(randomStartOffsetMin.z,randomStartOffsetMax.z);
		
		endCenter.x += Random.Range(randomEndOffsetMin.x,randomEndOffsetMax.x);
		endCenter.y += Random.Range(randomEndOffsetMin.y,randomEndOffsetMax.y);
		endCenter.z += Random.Range(randomEndOffsetMin.z,randomEndOffsetMax.z);

		transform.localPosition = startCenter;

		// Applying one offset to both angles keeps the swept arc endAngle - startAngle unchanged.
		float angleOffset = Random.Range(-randomAngleOffset, randomAngleOffset);
		startAngle += angleOffset;
		endAngle += angleOffset;
		
		
		// This only ever sets reverse and never clears it, so a reverse chosen in the inspector
		// stays.
		if(randomReverse && Random.value < 0.5f) {
			reverse = true;
		}
		
		geoTransitionTime += Random.Range(-randomTimeOffset,randomTimeOffset);
	}
}
