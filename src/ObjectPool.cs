using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps released copies of each prefab and hands them out again.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	Dictionary<GameObject, Stack<GameObject>> released = new Dictionary<GameObject, Stack<GameObject>>();
	Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

	#region singleton

	static ObjectPool _instance;

	public static ObjectPool instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ObjectPool>();
			}
			return _instance;
		}
	}
	#endregion

	/// <summary>
	/// A released copy of the prefab, placed and set active again (so OnEnable runs), or a new copy.
	/// </summary>
	public GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		Stack<GameObject> stack;
		if (released.TryGetValue(prefab, out stack) && stack.Count > 0)
		{
			GameObject reused = stack.Pop();
			reused.transform.position = position;
			reused.transform.rotation = rotation;
			reused.SetActive(true);
			return reused;
		}
		GameObject copy = (GameObject)Instantiate(prefab, position, rotation);
		prefabOf[copy] = prefab;
		return copy;
	}

	public void ReleaseGameObject(GameObject target)
	{
		target.SetActive(false);
		GameObject prefab = prefabOf[target];
		if (!released.ContainsKey(prefab))
		{
			released[prefab] = new Stack<GameObject>();
		}
		released[prefab].Push(target);
	}
}
