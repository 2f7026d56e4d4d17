/*
 * Spawns copies of a prefab as children of this object, either taken from ObjectPool or newly
 * instantiated, offset along local z in steps of zOffset. Start places warmUpNum copies at once,
 * then Execute reschedules itself by Invoke every timeSpan seconds until count reaches totalCount
 * or Stop clears active.
 */
using UnityEngine;
/// <summary>
/// Instanciator.
/// </summary>

public class Instanciator : MonoBehaviour {
   public GameObject pref;
   
   public Vector3 initPos;
   public Vector3 initRotation;
   
   public float timeSpan = 1;
   public int   totalCount = int.MaxValue;
   public float startDelay;
   public bool  useObjectPool;
   
   public float zOffset = 1600;
   public bool orientFromSamePoint = true;
   public float autoDestroyTime;
   
   public int warmUpNum;
   
   private bool active = true;
   [SerializeField]
   private int count;


   void Start() {
      for (int i =0; i < warmUpNum; i++) {
         Create(new Vector3(0, 0, i* zOffset));
      }
      
      Invoke("Execute", startDelay);
   }

   void Update() {
   }
   
   void Create(Vector3 offset) {
      if (!active) { return; }
      
      GameObject target;
      
      if (useObjectPool) {
         target = ObjectPool.instance.GetGameObject(pref, initPos+offset, Quaternion.Euler(initRotation));
      } else {
         target = (GameObject)Instantiate(pref, initPos+offset, Quaternion.Euler(initRotation));
         if (0 < autoDestroyTime) {
            Destroy(target, autoDestroyTime);
         }
      }
      target.transform.parent = transform;
      // Set again after parenting, so initPos plus offset holds in this object's local space
      // rather than world space.
      target.transform.localPosition = initPos + offset;
      count++;
   }

   void Execute() {
      if (!active) { return; }
      
      if (orientFromSamePoint) {
         // Every timed copy lands at one z just past the warm-up row; for example, warmUpNum 3 and
         // zOffset 1600 give z 4800.
         Create(new Vector3(0, 0, zOffset * warmUpNum));
      } else {
         Create(new Vector3(0, 0, zOffset * count));
      }
      
      if (0 < timeSpan && count < totalCount) {
         Invoke("Execute", timeSpan);
      }
   }
   
   public void Stop() {
      active = false;
   }
}
