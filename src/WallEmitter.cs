/*
 * Spawns a wallSet under Stage1 whenever PlayerGroup passes 20 world-z units beyond the last
 * emission, at a random x and y in the range from -2 to 2.
 */
using UnityEngine;

public class WallEmitter : MonoBehaviour {
   public GameObject wallSet;
   
   [SerializeField]
   GameObject stage;
   
   [SerializeField]
   GameObject playerGroup;
   
   [SerializeField]
   float lastEmitZ = -20.0f;
   
   void Start () {
      stage       = GameObject.Find("Stage1");
      playerGroup = GameObject.Find("PlayerGroup");
   }
   
   void Update () {
      if (playerGroup.transform.position.z > lastEmitZ + 20f) {
         // At most one wall is spawned per frame; starting from -20, passing z 0 spawns a wall at
         // z 40.
         lastEmitZ += 20f;
         GameObject target = (GameObject)Instantiate(wallSet,
                                                     new Vector3(Random.value*4-2, Random.value*4-2, 40+lastEmitZ), // random x, y pos
                                                     Quaternion.identity);
         target.transform.parent = stage.transform;
      }
   }
}
