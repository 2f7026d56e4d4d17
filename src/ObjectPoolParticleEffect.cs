using UnityEngine;

/// <summary>
/// Helper class to separate GameObject&ParticleSystem to predefined ObjectPool.
/// </summary>
public class ObjectPoolParticleEffect : MonoBehaviour
{
    /// <summary>
    /// A particle reference list.
    /// </summary>
    public ParticleSystem[] particles;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Resets time of particles to Zero.
    /// </summary>
    void OnEnable()
    {
        // Pooled instances are re-enabled on reuse, so rewinding every system here makes each
        // reuse play from the start.
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].time = 0;
        }
    }

    /// <summary>
    /// Release delay.
    /// </summary>
    public void ReleaseDelay(float delay)
    {
        // Invoke finds the method by name, so renaming Release breaks this without a compile
        // error.
        Invoke("Release", delay);
    }

    /// <summary>
    /// Release this instance object back to ObjectPool.
    /// </summary>
    public void Release()
    {
        ObjectPool.instance.ReleaseGameObject(gameObject);
    }

    void OnDestroy()
    {
    }
}
