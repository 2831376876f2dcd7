/*
 * Applies motor or brake torque to the two rear wheel colliders each physics step. The default
 * comes from scorekeeper.driving, touches on the drive and brake textures then override it, and
 * the resulting 0 or 1 flags scale motor_max and brake_max.
 */
using UnityEngine;

public class simpleTraktorTest : MonoBehaviour
{
    public WheelCollider rearWheel1;

    public WheelCollider rearWheel2;

    public WheelCollider frontWheel1;

    public WheelCollider frontWheel2;

    public GUITexture guiDrive;

    public GUITexture guiBrake;

    /// <summary>
    /// Static and not serialized, so it is shared by all instances and never set from the
    /// Inspector; it starts at 0, giving no drive torque until assigned.
    /// </summary>
    [System.NonSerialized]
    static public int motor_max;

    public int brake_max;

    private int steer;

    private int motor;

    private int brake;

    public simpleTraktorTest()
    {
        this.brake_max = 300;
    }

    static simpleTraktorTest()
    {
    }

    public virtual void Start()
    {
        Vector3 centerOfMass = this.rigidbody.centerOfMass;
        centerOfMass.y = -1.8f;
        this.rigidbody.centerOfMass = centerOfMass;
    }

    public virtual void FixedUpdate()
    {
        if(scorekeeper.driving)
        {
            motor = 1;
            brake = 0;
        }else
        {
            motor = 0;
            brake = 1;
        }
        // The last touch decides: a touch off the drive texture brakes, so a later finger
        // elsewhere cancels driving, and because the brake test runs second, a touch on the brake
        // texture brakes.
        for(int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if(this.guiDrive.HitTest(touch.position))
            {
                this.motor = 1;
                this.brake = 0;
                GameObject.FindGameObjectWithTag("GameController").GetComponent<scorekeeper>().runTimer = true;
            }else
            {
                this.motor = 0;
                this.brake = 1;
            }
            if(this.guiBrake.HitTest(touch.position))
            {
                this.motor = 0;
                this.brake = 1;
            }
        }
        this.rearWheel1.motorTorque = motor_max * this.motor;
        this.rearWheel2.motorTorque = motor_max * this.motor;
        this.rearWheel1.brakeTorque = this.brake_max * this.brake;
        this.rearWheel2.brakeTorque = this.brake_max * this.brake;
    }

    public virtual void Main()
    {
    }
}
