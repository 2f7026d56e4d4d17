/*
 * Adds a decaying sideways tilt to the character's pose. AddTilt accumulates tilt clamped to [-1,
 * 1], Update shrinks it each frame, and LateUpdate runs after animation to overwrite the hip and
 * thigh local rotations with fixed base angles plus tilt-scaled yaw.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{

	public Animator animator;
	public bool ikActive = false;
	public Transform hip;
	public Transform LThigh;
	public Transform RThigh;
	public float tilt = 0;

	public Vector3 lookPoint = Vector3.zero;
	public Vector3 rightHandPoint = Vector3.zero;
	public Vector3 leftHandPoint = Vector3.zero;
	public Vector3 rightFootPoint = Vector3.zero;
	public Vector3 leftFootPoint = Vector3.zero;

	public Vector3 hipRotate = Vector3.zero;
	public Vector3 lThighRotate = Vector3.zero;
	public Vector3 rThighRotate = Vector3.zero;

	private Vector3 defaultHipRot = new Vector3(1.52f, -6.1f, 21.2f);
	private Vector3 defaultLThighRot = new Vector3(7.7f, 172f, -3.1f);
	private Vector3 defaultRThighRot = new Vector3(-7.7f, -172f, -3.1f);

	// Use this for initialization
	void Start()
	{
		animator = GetComponent<Animator>();
	}
	void Update()
	{
		// Decay is per frame, so it runs faster at higher frame rates. A tilt of 1 falls below
		// 0.001 and snaps to zero after 66 frames.
		tilt *= 0.9f;
		if (Mathf.Abs(tilt) < 0.001f)
			tilt = 0;
	}
	public void AddTilt(float d)
	{
		tilt += d;
		tilt = Mathf.Clamp(tilt, -1, 1);
	}
	void LateUpdate()
	{
		// Tilt 0.5 adds 5 degrees of Y rotation to each bone.
		hipRotate = tilt * new Vector3(0, 10, 0);
		lThighRotate = tilt * new Vector3(0, 10, 0);
		rThighRotate = tilt * new Vector3(0, 10, 0);

		hip.localRotation = Quaternion.Euler(defaultHipRot + hipRotate);
		LThigh.localRotation = Quaternion.Euler(defaultLThighRot + lThighRotate);
		RThigh.localRotation = Quaternion.Euler(defaultRThighRot + rThighRotate);
	}
	void OnAnimatorIK(int layerIndex)
	{
	}
}
