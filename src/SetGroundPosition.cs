/*
 * Snaps an object onto the ground below or just above it, in Awake or Start when enabled, or from
 * the menu. It casts a ray down through a band of groundDetectOffset around the object's position
 * and places the object upOffset above the highest accepted hit.
 */
using UnityEngine;

class SetGroundPosition : MonoBehaviour
{
    public LayerMask groundLayer;
    public bool setTOGroundInAwake = false;
    public bool setTOGroundStart = false;
    public int groundDetectOffset = 1;
    public float upOffset = 0.05f;
    public Vector3 groundPosiiton = Vector3.zero;
    void Awake()
    {
        if (setTOGroundInAwake)
        {
            SetTOGround();
        }
    }

    // Use this for initialization
    void Start()
    {
        if (setTOGroundStart)
        {
            SetTOGround();
        }
    }

    [ContextMenu("SetTOGround")]
    public void SetTOGround()
    {
        SetToGroundPosiiton(gameObject, upOffset);
    }

    void SetToGroundPosiiton(GameObject targetObject, float targetUpOffset)
    {
        // The object is inactive during the cast, so its own colliders are not hit, and it gets
        // disable and enable callbacks.
        targetObject.SetActive(false);
        groundPosiiton = GetGroundPosition(targetObject.transform.position) + targetUpOffset * Vector3.up;
        targetObject.transform.position = groundPosiiton;
        targetObject.SetActive(true);
    }
    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer);
    }
    public static Vector3 GetGroundPosition(Vector3 sourcePosition, float detectOffset, int layerMask)
    {
        // Fallback when nothing is hit. For example, y 10 with offset 1 casts from 11 down to 9
        // and returns y 9.
        Vector3 groundPosition = sourcePosition - Vector3.up * detectOffset;
        RaycastHit[] hits;
        Vector3 cachePosition = sourcePosition + Vector3.up * detectOffset;
        hits = Physics.RaycastAll(cachePosition, -Vector3.up, detectOffset * 2f, layerMask);
        for (int i = 0; i < hits.Length; i++)
        {
            // Triggers count as ground only when their name contains "Ground". The highest
            // remaining hit wins, not the first one returned.
            if (hits[i].collider.isTrigger && !hits[i].collider.name.Contains("Ground"))
                continue;
            if (hits[i].point.y > groundPosition.y)
            {
                groundPosition = hits[i].point;
            }
        }


        return groundPosition;
    }
}
