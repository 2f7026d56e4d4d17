using UnityEngine;
/// <summary>
/// Velocity gains gravity once per frame with no deltaTime, so from rest with gravity -1 the object
/// has moved -1, -3, then -6 after three frames.
/// </summary>
public class NGUIPhysics : MonoBehaviour
{
    public Vector3 gravity = new Vector3(0, -1, 0);
    public Vector3 velocity = Vector3.zero;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        velocity = velocity + gravity;
        transform.localPosition = transform.localPosition + velocity;
    }
}
