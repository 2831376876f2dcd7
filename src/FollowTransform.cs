/*
 * Each frame copies a target transform's world position, and optionally its forward direction,
 * onto this object.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour {
    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;
    public FollowTransform() {
    }
    public virtual void Start() {
        // Caches the transform once; Update depends on Start having run.
        thisTransform = transform;
    }
    public virtual void Update() {
        thisTransform.position = targetTransform.position;
        if(faceForward) thisTransform.forward = targetTransform.forward;
    }
}
