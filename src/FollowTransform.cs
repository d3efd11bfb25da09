using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;

    private Transform thisTransform;

    // Use this for initialization
    public virtual void Start()
    {
        // Cached once, so Update does not fetch the transform each frame.
        thisTransform = transform;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Copies position each frame. Rotation follows only through forward, and only when
        // faceForward is set.
        thisTransform.position = targetTransform.position;
        if (faceForward) thisTransform.forward = targetTransform.forward;
    }
}
