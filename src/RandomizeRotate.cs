/*
 * Gives a rotation tween a random duration and start angle, so each copy spins around z
 * differently.
 */
using UnityEngine;

public class RandomizeRotate : MonoBehaviour
{
	public TweenRotation tween;
	public float durationMin = 1;
	public float durationMax = 4;	


	// Use this for initialization
	void Start()
	{
		tween.duration = Random.Range(durationMin,durationMax);
		tween.from = new Vector3(0,0,Random.Range(0f,359f));
		// One full 360-degree turn from the random start angle.
		tween.to = new Vector3(0,0,tween.from.z + 360);  
	}

}
