using UnityEngine;

public class Ring : MonoBehaviour {
   public GameObject effectPref;
   public bool alreadCollide = false;
   public float starRate;

   // Use this for initialization
   void Start () {
   }
   
   // Update is called once per frame
   void Update () {
   }
   
   public void OnTriggerEnter (Collider other) {
      if (alreadCollide) {
         return;
      }
      // The flag ignores further triggers during the half-second destroy delay.
      alreadCollide = true;
      Destroy(gameObject, 0.5f);
   }
}
