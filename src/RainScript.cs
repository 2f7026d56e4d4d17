/*
 * Keeps this object at a fixed height over the current player group, following its x and z each
 * frame.
 */
using UnityEngine;

public class RainScript : MonoBehaviour
{
    private Transform traceTransform;
    private Transform cachedTransform;
    private AnimationCurve curve;
		 
	private float positionY = 110;

	// Use this for initialization
	void Start ()
	{
        // Read once here, so a later change of player group is not followed.
        traceTransform = GameManger.instance.currentPlayerGroup.transform;
        cachedTransform = transform;
	}

    // Update is called once per frame
    void Update()
    {
        var currentpos = traceTransform.position;
		cachedTransform.localPosition = new Vector3(currentpos.x, positionY, currentpos.z);
	}
}
