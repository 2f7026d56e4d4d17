using UnityEngine;

public class LookToTarget : MonoBehaviour
{
	/// <summary>
	/// Faced each frame; the current player when none is set.
	/// </summary>
	public Transform target;

	void Update()
	{
		transform.LookAt(target ? target : GameManger.instance.currentPc.transform);
	}
}
