/*
 * Moves a passenger along a path, a little each frame. WalkToTarget stores the points and resets
 * the index, and each Update steps speed × deltaTime toward the current point, snapping to it and
 * moving on once it is within a step, and stops after the last point. Each Play method sends one
 * named sound to MasterAudio.
 */
using UnityEngine;

/// <summary>
/// A passenger: waits, walks a path over the frames and calls out.
/// </summary>
public class DancePeople : MonoBehaviour
{
    public bool isWait;
    public bool walkToTarget;
    public float speed = 2;
    Transform[] path;
    int next;

    public void WalkToTarget(Transform[] targets)
    {
        path = targets;
        next = 0;
        walkToTarget = true;
    }

    void Update()
    {
        if (!walkToTarget)
            return;
        Vector3 offset = path[next].position - transform.position;
        float step = speed * Time.deltaTime;
        // At speed 2 and 0.04 s frames the step is 0.08, so a point 0.05 away is reached and the
        // index moves on.
        if (offset.magnitude > step)
        {
            transform.position += offset.normalized * step;
            return;
        }
        transform.position = path[next].position;
        next++;
        walkToTarget = next < path.Length;
    }

    public void PlayTaxiAudio()
    {
        MasterAudio.PlaySound("Taxi");
    }

    public void PlayHelloAudio()
    {
        MasterAudio.PlaySound("Hello");
    }

    public void PlayBayAudio()
    {
        MasterAudio.PlaySound("Bay");
    }
}
