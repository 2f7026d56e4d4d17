/*
 * Holds the extra-mode flag and caches the scene's one GlobalManager; while none is found, each
 * lookup searches again.
 */
using UnityEngine;

public class GlobalManager : MonoBehaviour
{
	public bool isExtraMode;

	#region singleton

	static GlobalManager _instance;

	public static GlobalManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GlobalManager>();
			}
			return _instance;
		}
	}
	#endregion
}
