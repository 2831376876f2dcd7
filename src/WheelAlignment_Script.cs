/*
 * Keeps a wheel mesh matched to its WheelCollider each physics step. The mesh sits on the ground
 * found by a downward ray, turns with steering and accumulated spin, and spawns SlipPrefab at the
 * contact point when sideways slip exceeds 2.
 */
using UnityEngine;

public class WheelAlignment_Script : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;

    public GameObject SlipPrefab;

    private float RotationValue;

    public WheelAlignment_Script()
    {
    }

    public virtual void FixedUpdate()
    {
        RaycastHit hit;
        Vector3 lp = this.CorrespondingCollider.transform.TransformPoint(this.CorrespondingCollider.center);
        // The ray spans suspension travel plus radius; a hit puts the wheel center one radius
        // above the ground, while a miss hangs it at full travel.
        if(Physics.Raycast(lp, -this.CorrespondingCollider.transform.up, out hit, (this.CorrespondingCollider.suspensionDistance + this.CorrespondingCollider.radius)))
            this.transform.position = hit.point + (this.CorrespondingCollider.transform.up * this.CorrespondingCollider.radius);
        else
            this.transform.position = lp - (this.CorrespondingCollider.transform.up * this.CorrespondingCollider.suspensionDistance);
        this.transform.rotation = this.CorrespondingCollider.transform.rotation * Quaternion.Euler(this.RotationValue, this.CorrespondingCollider.steerAngle, 0);
        // rpm * 6 converts revolutions per minute to degrees per second, e.g. 50 rpm adds 300
        // degrees a second.
        this.RotationValue += ((this.CorrespondingCollider.rpm * 6) * Time.deltaTime);
        WheelHit wheelHit;
        this.CorrespondingCollider.GetGroundHit(out wheelHit);
        if(Mathf.Abs(wheelHit.sidewaysSlip) > 2)
        {
            if(this.SlipPrefab)
                Object.Instantiate(this.SlipPrefab, wheelHit.point, Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }
}
