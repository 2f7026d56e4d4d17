/*
 * At start, stops every active renderer in the scene from using a lightmap.
 */
using UnityEngine;

public class RemoveLightMap : MonoBehaviour {

    void Start () {
        Renderer[] rs = GameObject.FindObjectsOfType<Renderer>();

        foreach (var r in rs)
        {
           r.lightmapIndex = -1;
        }
    }

    void Update()
    {
    }
}
