/*
 * Moves this object each frame by speed, scaled so that speed means units per frame at 60 fps.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {
   public Vector3 speed;
   static float idealDelta = 1.0f/60.0f;

   void Update () {
      // set a real delta value
      gameObject.transform.localPosition += speed*(Time.deltaTime/idealDelta);
   }

   public void Stop() {
      speed = Vector3.zero;
   }
}
