using UnityEngine;

public class LocalMove : MonoBehaviour
{
	public Vector3 speed;
	Vector3 offset;

	/// <summary>
	/// Adds an offset that grows by speed per second to the local position just set by the path.
	/// </summary>
	public void AddLocalMove()
	{
		offset += speed * Time.deltaTime;
		transform.localPosition += offset;
	}
}
