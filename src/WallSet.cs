/*
 * Destroys this wall set 16 seconds after its Start runs.
 */
using UnityEngine;

public class WallSet : MonoBehaviour {
   void Start () {
      Destroy(gameObject, 16);
   }
   
   void Update () {
	}
}
