/*
 * Tests tractor driving, wheel placement, the chase camera, the water camera's clip plane, a
 * position marker and audio that survives a scene load. Helpers fake touches, build six tractors
 * in a row and wire a chase camera to them before calling its Awake. Each test sets positions and
 * inputs, calls FixedUpdate, LateUpdate, OnPreCull or Update by hand, and checks the resulting
 * torques, transforms or matrices.
 */
using UnityEngine;
using Xunit;

public partial class GameTests
{
    /// <summary>
    /// Each point becomes one touch, replacing any touches left from an earlier call.
    /// </summary>
    static void Touch(params Vector2[] points)
    {
        Input.touches = new Touch[points.Length];
        for(int i = 0; i < points.Length; i++)
            Input.touches[i].position = points[i];
    }

    [Fact]
    public void TractorDrivesOnTheFlagOrADriveTouchAndBrakesOtherwise()
    {
        scorekeeper keeper = Make("GameController").AddComponent<scorekeeper>();
        GameObject tractor = new GameObject("tractor");
        tractor.AddComponent<Rigidbody>();
        simpleTraktorTest drive = tractor.AddComponent<simpleTraktorTest>();
        drive.rearWheel1 = tractor.AddComponent<WheelCollider>();
        drive.rearWheel2 = tractor.AddComponent<WheelCollider>();
        drive.frontWheel1 = tractor.AddComponent<WheelCollider>();
        drive.guiDrive = new GameObject("drive").AddComponent<GUITexture>();
        drive.guiDrive.pixelInset = new Rect(0, 0, 100, 100);
        drive.guiBrake = new GameObject("brake").AddComponent<GUITexture>();
        drive.guiBrake.pixelInset = new Rect(50, 0, 100, 100);
        simpleTraktorTest.motor_max = 150;
        drive.Start();
        // Start is expected to lower the rigidbody's centre of mass to y = -1.8.
        Assert.Equal(-1.8f, drive.rigidbody.centerOfMass.y);

        keeper.Drive();
        // With the scorekeeper driving, both rear wheels get the full motor_max of 150 and the
        // front wheel gets no torque.
        drive.FixedUpdate();
        Assert.Equal(150, drive.rearWheel1.motorTorque);
        Assert.Equal(150, drive.rearWheel2.motorTorque);
        Assert.Equal(0, drive.rearWheel2.brakeTorque);
        Assert.Equal(0, drive.frontWheel1.motorTorque);
        keeper.Brake();
        drive.FixedUpdate();
        Assert.Equal(0, drive.rearWheel1.motorTorque);
        // On brake, motor torque drops to 0 and the rear brake torque is 300 with motor_max at
        // 150.
        Assert.Equal(300, drive.rearWheel2.brakeTorque);

        keeper.runTimer = false;
        // (20, 50) lies only in the drive inset (0..100 by 0..100), so the touch drives and is
        // expected to restart the timer.
        Touch(new Vector2(20, 50));
        drive.FixedUpdate();
        Assert.Equal(150, drive.rearWheel1.motorTorque);
        Assert.True(keeper.runTimer);
        // (20, 150) is outside both insets, so the tractor brakes.
        Touch(new Vector2(20, 150));
        drive.FixedUpdate();
        Assert.Equal(300, drive.rearWheel1.brakeTorque);
        // (75, 50) lies in both insets, since the brake inset starts at x = 50, and the test
        // expects braking to win.
        Touch(new Vector2(75, 50));
        drive.FixedUpdate();
        Assert.Equal(0, drive.rearWheel2.motorTorque);
        Assert.Equal(300, drive.rearWheel2.brakeTorque);
    }

    [Fact]
    public void WheelSitsOnTheGroundHangsInTheAirSpinsAndLeavesSlipMarks()
    {
        new GameObject("ground").AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        GameObject tractor = new GameObject("tractor");
        tractor.transform.position = new Vector3(0, 2, 0);
        tractor.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
        WheelCollider collider = tractor.AddComponent<WheelCollider>();
        collider.center = new Vector3(0, -0.5f, 0);
        collider.radius = 0.5f;
        collider.suspensionDistance = 1;
        collider.rpm = 100;
        GameObject slip = Make("slip");
        WheelAlignment_Script wheel = new GameObject("wheel").AddComponent<WheelAlignment_Script>();
        wheel.CorrespondingCollider = collider;
        wheel.SlipPrefab = slip;

        collider.groundHit.sidewaysSlip = 2;
        collider.groundHit.point = new Vector3(5, 0.5f, 5);
        wheel.FixedUpdate();
        // The wheel centre is the hit height 0.5 plus the radius 0.5 = 1, while x and z stay at
        // the collider's instead of the hit point's.
        Assert.Equal(new Vector3(0, 1, 0), wheel.transform.position);
        collider.groundHit.sidewaysSlip = -2.5f;
        collider.groundHit.point = new Vector3(1, 0.5f, 1);
        wheel.FixedUpdate();
        // 12 degrees equals 100 rpm turned through one 0.02 s step: 100 / 60 * 360 * 0.02.
        Assert.Equal(12, wheel.transform.eulerAngles.x, 3);
        // Destroying the prefab leaves only a spawned slip mark to be found by tag, and it must
        // sit at the latest hit point.
        Object.Destroy(slip);
        Assert.Equal(collider.groundHit.point, GameObject.FindGameObjectWithTag("slip").transform.position);

        tractor.transform.position = new Vector3(0, 10, 0);
        wheel.FixedUpdate();
        // Off the ground, the wheel hangs at its full travel: tractor y 10, collider centre -0.5,
        // suspension 1, giving 8.5.
        Assert.Equal(new Vector3(0, 8.5f, 0), wheel.transform.position);
    }

    static Transform[] Tractors()
    {
        // The tractors are spaced 5 apart on x, so the tractor at index 2 sits at x = 10.
        Transform[] tractors = new Transform[6];
        for(int i = 0; i < 6; i++)
        {
            tractors[i] = new GameObject("tractor").transform;
            tractors[i].position = new Vector3(5 * i, 0, 0);
        }
        return tractors;
    }

    static TraktorSmoothFollow ChaseCamera(Transform[] tractors)
    {
        TraktorSmoothFollow follow = new GameObject("camera").AddComponent<TraktorSmoothFollow>();
        follow.tractorPrefab1 = tractors[0];
        follow.tractorPrefab2 = tractors[1];
        follow.tractorPrefab3 = tractors[2];
        follow.tractorPrefab4 = tractors[3];
        follow.tractorPrefab5 = tractors[4];
        follow.tractorPrefab6 = tractors[5];
        follow.Awake();
        return follow;
    }

    [Fact]
    public void ChaseCameraKeepsTheChosenTractorAndSwingsBehindIt()
    {
        // 7 is outside the six tractors, so no target is chosen, the camera stays at the origin
        // and no tractor is moved.
        PlayerPrefs.SetInt("Tracktor", 7);
        Transform[] tractors = Tractors();
        TraktorSmoothFollow follow = ChaseCamera(tractors);
        follow.LateUpdate();
        Assert.Null(follow.target);
        Assert.Equal(new Vector3(0, 0, 0), follow.transform.position);
        Assert.All(tractors, tractor => Assert.Equal(0, tractor.position.y));

        PlayerPrefs.SetInt("Tracktor", 3);
        follow = ChaseCamera(tractors);
        // The stored choice counts from 1, so choice 3 picks index 2, which stays in place while
        // the other five are moved down to y of -10 or lower.
        Assert.Same(tractors[2], follow.target);
        Assert.Equal(new Vector3(10, 0, 0), tractors[2].position);
        Assert.All(new int[] { 0, 1, 3, 4, 5 }, i => Assert.True(tractors[i].position.y <= -10));
        follow.LateUpdate();
        // The camera settles 10 units behind the target on z and 0.2 above it.
        Assert.Equal(10, follow.transform.position.x, 3);
        Assert.Equal(0.2f, follow.transform.position.y, 3);
        Assert.Equal(-10, follow.transform.position.z, 3);

        tractors[2].rotation = Quaternion.Euler(0, 90, 0);
        follow.LateUpdate();
        float yaw = follow.transform.eulerAngles.y;
        follow.LateUpdate();
        // After the target turns to 90 degrees, one frame swings the camera only 5 to 6 degrees,
        // and the next adds at least 4 more without passing 90, so the yaw follows with damping.
        Assert.InRange(yaw, 5, 6);
        Assert.InRange(follow.transform.eulerAngles.y, yaw + 4, 90);
    }

    [Fact]
    public void WaterCameraClipsAtThePlane()
    {
        Transform plane = new GameObject("water").transform;
        plane.position = new Vector3(0, 1, 0);
        GameObject view = new GameObject("water camera");
        view.transform.position = new Vector3(0, 11, -2);
        view.transform.rotation = Quaternion.Euler(80, 0, 0);
        Camera camera = view.AddComponent<Camera>();
        ObliqueNear oblique = view.AddComponent<ObliqueNear>();
        oblique.plane = plane;
        oblique.OnPreCull();
        // (1, 1, 2) lies on the water plane at y = 1, so after OnPreCull its projected depth must
        // be -1, the near clip plane.
        Vector3 onPlane = camera.worldToCameraMatrix.MultiplyPoint(new Vector3(1, 1, 2));
        Assert.Equal(-1, camera.projectionMatrix.MultiplyPoint(onPlane).z, 3);
    }

    [Fact]
    public void MarkerFollowsPositionAndOnlyWithFaceForwardTheHeading()
    {
        Transform target = new GameObject("target").transform;
        target.rotation = Quaternion.Euler(0, 90, 0);
        target.position = new Vector3(3, 4, 5);
        FollowTransform marker = new GameObject("marker").AddComponent<FollowTransform>();
        marker.targetTransform = target;
        marker.Start();
        marker.Update();
        Assert.Equal(target.position, marker.transform.position);
        // Without faceForward, only the position is copied and the heading stays at 0.
        Assert.Equal(0, marker.transform.eulerAngles.y);
        marker.faceForward = true;
        marker.Update();
        Assert.Equal(90, marker.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void AudioOutlivesTheSceneLoad()
    {
        GameObject audio = Make("audio");
        audio.AddComponent<AudioHandler>().Awake();
        GameObject other = new GameObject("other");
        Application.LoadLevel("level01");
        Assert.Same(audio, GameObject.FindGameObjectWithTag("audio"));
        Assert.False(other);
        // The audio object survives scene loads, so it is destroyed here to keep it out of later
        // tests.
        Object.Destroy(audio);
    }
}
