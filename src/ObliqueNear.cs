/*
 * Just before each cull, replaces the attached camera's projection with an oblique one whose near
 * plane is a horizontal plane through the plane transform's position. OnPreCull builds that plane
 * in camera space and hands it to CalculateObliqueMatrix.
 */
using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour {
    public Transform plane;
    public ObliqueNear() {
    }
    public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane) {
        // Maps a clip-space corner picked from the plane's x and y signs back through the inverse
        // projection.
        Vector4 corner = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x),Mathf.Sign(clipPlane.y),1.0f,1.0f);
        // Scales the plane so its dot product with that corner is 2.
        Vector4 scaled = clipPlane * (2.0f / Vector4.Dot(clipPlane,corner));
        // Single-index access is column-major, so 2, 6, 10 and 14 form the third row.
        projection[2] = scaled.x - projection[3];
        projection[6] = scaled.y - projection[7];
        projection[10] = scaled.z - projection[11];
        projection[14] = scaled.w - projection[15];
        return projection;
    }
    public virtual void OnPreCull() {
        Matrix4x4 projection = camera.projectionMatrix;
        Matrix4x4 worldToCamera = camera.worldToCameraMatrix;
        Vector3 planePosition = worldToCamera.MultiplyPoint(plane.position);
        Vector3 planeNormal = worldToCamera.MultiplyVector(-Vector3.up);
        planeNormal.Normalize();
        Vector4 clipPlane = planeNormal;
        // Setting w to minus the normal's dot product with planePosition makes the plane pass
        // through that point.
        clipPlane.w = -Vector3.Dot(planeNormal,planePosition);
        camera.projectionMatrix = CalculateObliqueMatrix(projection, clipPlane);
    }
}
