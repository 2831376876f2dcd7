/*
 * Shows only the tractor the player picked and keeps a chase camera behind it. Awake reads the
 * Tracktor choice saved on the menu, shifts the other five tractors down and makes the chosen one
 * the target. LateUpdate then moves the camera after that frame's movement has run.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class TraktorSmoothFollow : MonoBehaviour
{
    /// <summary>
    /// The followed transform; while it is unset, LateUpdate leaves the camera alone.
    /// </summary>
    public Transform target;

    public float distance;

    public float height;

    public float heightDamping;

    public float rotationDamping;

    public Transform tractorPrefab1;

    public Transform tractorPrefab2;

    public Transform tractorPrefab3;

    public Transform tractorPrefab4;

    public Transform tractorPrefab5;

    public Transform tractorPrefab6;

    public int choosenTractor;

    /// <summary>
    /// Defaults: 10 units behind the target, 5 above it, and damping rates of 2 for height and 3
    /// for yaw.
    /// </summary>
    public TraktorSmoothFollow()
    {
        this.distance = 10f;
        this.height = 5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }

    public virtual void Awake()
    {
        // GetInt gives 0 for a missing key; 0 or any value outside 1 to 6 matches no branch, so
        // nothing moves and target keeps whatever the Inspector set.
        this.choosenTractor = PlayerPrefs.GetInt("Tracktor");
        // Translate works in each tractor's own local axes, shifting it 1 on x and z and 10, 20 or
        // 30 down on y; the chosen tractor stays in place.
        if(this.choosenTractor == 1)
        {
            this.tractorPrefab2.Translate(1, -10, 1);
            this.tractorPrefab3.Translate(1, -20, 1);
            this.tractorPrefab4.Translate(1, -30, 1);
            this.tractorPrefab5.Translate(1, -30, 1);
            this.tractorPrefab6.Translate(1, -30, 1);
        }
        if(this.choosenTractor == 2)
        {
            this.tractorPrefab1.Translate(1, -10, 1);
            this.tractorPrefab3.Translate(1, -20, 1);
            this.tractorPrefab4.Translate(1, -30, 1);
            this.tractorPrefab5.Translate(1, -30, 1);
            this.tractorPrefab6.Translate(1, -30, 1);
        }
        if(this.choosenTractor == 3)
        {
            this.tractorPrefab1.Translate(1, -10, 1);
            this.tractorPrefab2.Translate(1, -20, 1);
            this.tractorPrefab4.Translate(1, -30, 1);
            this.tractorPrefab5.Translate(1, -30, 1);
            this.tractorPrefab6.Translate(1, -30, 1);
        }
        if(this.choosenTractor == 4)
        {
            this.tractorPrefab1.Translate(1, -10, 1);
            this.tractorPrefab3.Translate(1, -20, 1);
            this.tractorPrefab2.Translate(1, -30, 1);
            this.tractorPrefab5.Translate(1, -30, 1);
            this.tractorPrefab6.Translate(1, -30, 1);
        }
        if(this.choosenTractor == 5)
        {
            this.tractorPrefab1.Translate(1, -10, 1);
            this.tractorPrefab3.Translate(1, -20, 1);
            this.tractorPrefab2.Translate(1, -30, 1);
            this.tractorPrefab4.Translate(1, -30, 1);
            this.tractorPrefab6.Translate(1, -30, 1);
        }
        if(this.choosenTractor == 6)
        {
            this.tractorPrefab1.Translate(1, -10, 1);
            this.tractorPrefab2.Translate(1, -20, 1);
            this.tractorPrefab3.Translate(1, -30, 1);
            this.tractorPrefab4.Translate(1, -30, 1);
            this.tractorPrefab5.Translate(1, -30, 1);
        }
        if(this.choosenTractor == 1)
            this.target = this.tractorPrefab1;
        if(this.choosenTractor == 2)
            this.target = this.tractorPrefab2;
        if(this.choosenTractor == 3)
            this.target = this.tractorPrefab3;
        if(this.choosenTractor == 4)
            this.target = this.tractorPrefab4;
        if(this.choosenTractor == 5)
            this.target = this.tractorPrefab5;
        if(this.choosenTractor == 6)
            this.target = this.tractorPrefab6;
    }

    public virtual void LateUpdate()
    {
        // The implicit bool test is false for both a null and a destroyed target, leaving the
        // camera where it is.
        if(!this.target)
            return;
        float wantedRotationAngle = this.target.eulerAngles.y;
        float wantedHeight = this.target.position.y + this.height;
        float currentRotationAngle = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;
        // Yaw and height are damped toward the target's; a larger damping closes the gap faster,
        // e.g. heightDamping 2 at 60 fps moves about 3% of the gap per frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, (this.heightDamping * Time.deltaTime));
        // The damped yaw swings the camera round behind a turning target.
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // Start at the target and step back distance units along the damped yaw; e.g. yaw 90 with
        // distance 10 puts the camera 10 units along -x from the target, and then y is replaced by
        // the damped height.
        this.transform.position = this.target.position;
        this.transform.position -= currentRotation * Vector3.forward * this.distance;
        Vector3 position = this.transform.position;
        position.y = currentHeight;
        this.transform.position = position;
        // Aiming runs last so it uses the final position.
        this.transform.LookAt(this.target);
    }

    public virtual void Main()
    {
    }
}
