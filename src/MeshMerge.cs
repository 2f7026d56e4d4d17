/*
 * At startup, every child mesh whose shared material equals targetMaterial is merged into one mesh
 * on this object, and the merged child objects are hidden. Each part is baked with its
 * local-to-world matrix before combining.
 */
using UnityEngine;

[RequireComponent (typeof (MeshRenderer))]
[RequireComponent (typeof (MeshFilter))]
public class MeshMerge : MonoBehaviour {
   public Material targetMaterial;

   void Start() {
      // create mesh filter list
      MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
      
      // create combined instance
      CombineInstance[] combine = new CombineInstance[meshFilters.Length];
      // Marks the next free slot in combine; filters that are skipped leave unused entries at the
      // end, which the resize below trims.
      int count = 0;
      
      for (int i=0; i < meshFilters.Length; i++) {
         // filter materials.
         if (meshFilters[i].gameObject.renderer.sharedMaterial != targetMaterial) {
            continue;
         }
         
         combine[count].mesh = meshFilters[i].sharedMesh;
         combine[count].transform = meshFilters[i].transform.localToWorldMatrix;
         count++;

         // disable merged objects except self.
         if (gameObject != meshFilters[i].gameObject) {
            meshFilters[i].gameObject.SetActive(false);
         }
      }
      // merge combine mesh.
      System.Array.Resize(ref combine, count);
      print(combine.Length);
      transform.GetComponent<MeshFilter>().mesh = new Mesh();
      transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
      transform.gameObject.SetActive(true);
      
      // change material set.
      transform.gameObject.renderer.material = targetMaterial;
   }

   void Update() {
   }
}
