/*
 * Times common Unity calls by running each one tryCount times in a tight loop and printing the
 * elapsed real time to the console. Start schedules ExecuteAll three times, three seconds apart.
 * Each run logs the scene's collider count, then passes a fixed list of labels to
 * MeasureBenchmark, which picks that label's loop through a string switch. Every result in a run
 * covers the same number of calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class PerformanceCheck : MonoBehaviour
{
    Transform cachedTransform;
    static Dictionary<string, int> ji;

    /// <summary>
    /// Each benchmark repeats its call this many times, and the printed figure is the total for all
    /// iterations, not the time per call.
    /// </summary>
    int tryCount = 100000;
    string tag = "[PerformanceCheck] ";

    void Start()
    {
        // Three runs, at 3, 6 and 9 seconds, give repeated samples after the scene has started.
        Invoke("ExecuteAll", 3f);
        Invoke("ExecuteAll", 6f);
        Invoke("ExecuteAll", 9f);
    }

    /// <summary>
    /// Outputs all.
    /// </summary>
    void ExecuteAll()
    {
        var colliders = FindObjectsOfType<Collider>();
        print("[PerformanceCheck]collider:" + colliders.Length);
        print("[PerformanceCheck]" + tryCount + "-----------------");
        MeasureBenchmark("GetComponent");
        MeasureBenchmark("cachedTransform");
        MeasureBenchmark("transform");
        MeasureBenchmark("RayCast");
        MeasureBenchmark("Function");
        MeasureBenchmark("Find");
        MeasureBenchmark("FindWithTag");
        MeasureBenchmark("FindObjectsOfType");
        // SetActive-false runs before SetActive-true so the object is active again when the run
        // ends.
        MeasureBenchmark("SetActive-false");
        MeasureBenchmark("SetActive-true");
    }

    void MeasureBenchmark(string label)
    {
        // realtimeSinceStartup keeps counting while Time.timeScale is zero or changed, so pausing
        // does not distort the timings.
        float timeStart = Time.realtimeSinceStartup;
        switch (label)
        {
            case "loop":
                for (int i = 0; i < tryCount; i++)
                {
                }
                break;
            case "if":
                for (int i = 0; i < tryCount; i++)
                {
                }
                break;
            case "transform":
                for (int i = 0; i < tryCount; i++)
                {
                    if (transform)
                    {
                    }
                }
                break;
            case "cachedTransform":
                // The assignment happens once before the loop, so this case times only the stored
                // reference check, against the transform property read on every iteration in the
                // "transform" case.
                cachedTransform = transform;
                for (int i = 0; i < tryCount; i++)
                {
                    if (cachedTransform)
                    {
                    }
                }
                break;
            case "GetComponent":
                for (int i = 0; i < tryCount; i++)
                {
                    if (GetComponent(typeof(Transform)))
                    {
                    }
                }
                break;
            case "Function":
                for (int i = 0; i < tryCount; i++)
                {
                    DoNothing();
                }
                break;
            case "RayCast":
                Vector3 p1 = transform.position;
                Vector3 direction = transform.forward;
                for (int i = 0; i < tryCount; i++)
                {
                    // Each call sweeps a sphere of radius 10 up to 1000 units along the object's
                    // forward axis. The hit arrays are discarded, so only the cost of the call is
                    // measured.
                    var hits = Physics.SphereCastAll(p1, 10, direction, 1000);
                }
                break;
            case "Find":
                for (int i = 0; i < tryCount; i++)
                {
                    GameObject.Find("Enemy_Eater");
                }
                break;
            case "FindWithTag":
                for (int i = 0; i < tryCount; i++)
                {
                    GameObject.FindWithTag("Enemy");
                }
                break;
            case "FindObjectsOfType":
                for (int i = 0; i < tryCount; i++)
                {
                    FindObjectsOfType<Enemy>();
                }
                break;
            case "SetActive-false":
                for (int i = 0; i < tryCount; i++)
                {
                    gameObject.SetActive(false);
                }
                break;
            case "SetActive-true":
                for (int i = 0; i < tryCount; i++)
                {
                    gameObject.SetActive(true);
                }
                break;
        }

        // A label with no matching case skips the switch and prints only the cost of reading the
        // clock twice.
        print(tag + label + ":" + (Time.realtimeSinceStartup - timeStart));
    }

    void DoNothing()
    {
    }
}
