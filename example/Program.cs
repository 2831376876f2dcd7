// Plays the engine's part, as there are no scene files: builds each scene's objects, presses the
// menu buttons and calls the scripts in the engine's order, from the first menu to the score screen.
// Usage: dotnet run --project example -- TRACTOR TRACK CANS
using System;
using UnityEngine;

public class Program
{
    public static int Main(string[] args)
    {
        // The tractor and track arrive as text to build button names. They are parsed as numbers
        // only after every press has loaded a scene, so a value with no matching menu method makes
        // the run return 1 before any parse.
        string tractor = args[0];
        string track = args[1];
        GameObject audio = new GameObject("audio");
        // The stub engine calls nothing by itself, so Awake is called here. The line that prints
        // this object as a bool later shows whether it outlived the loads, since LoadLevel spares
        // only objects marked by DontDestroyOnLoad.
        audio.AddComponent<AudioHandler>().Awake();
        // The || chain stops at the first press that loads nothing, so for example ChooseTractor3
        // is pressed only after StartGame has changed the level.
        if(!Press("StartGame") || !Press("ChooseTractor" + tractor) || !Press("ChooseTrack" + track))
        {
            Console.WriteLine("No scene was loaded; the example stops.");
            return 1;
        }
        Race(int.Parse(tractor), int.Parse(track), int.Parse(args[2]));

        GameObject screen = new GameObject("score screen");
        // The score class is looked up by name in the assembly called Game, so track 2 gives
        // finalScore2. Using dynamic lets the next lines set its label fields without a
        // compile-time type. A name that resolves to no type gives null, and AddComponent then
        // fails in Activator.CreateInstance.
        dynamic score = screen.AddComponent(Type.GetType("finalScore" + track + ", Game"));
        // Both labels must be in place before Start is sent below, since they are read back after
        // it.
        score.finalScoreGUI = screen.AddComponent<SpriteText>();
        score.highScoreGUI = screen.AddComponent<SpriteText>();
        GameObject result = new GameObject("result view");
        result.AddComponent<ResultViewController>();
        GameObject menu = new GameObject("menu");
        menu.AddComponent<MainMenu>();
        // SendMessage runs Start on every component of the object that has one, in place of the
        // engine's first frame of the score scene.
        screen.SendMessage("Start");
        result.SendMessage("Start");
        Console.WriteLine(score.finalScoreGUI.Text);
        Console.WriteLine(score.highScoreGUI.Text);
        Console.WriteLine("Audio kept across scenes: " + (bool)audio);
        menu.SendMessage("ShareToFacebook");
        menu.SendMessage("BackToMenu");
        Console.WriteLine("Back to menu: loaded " + Application.loadedLevelName);
        return 0;
    }

    /// <summary>
    /// Builds a menu scene and presses a button by name; false when no scene loads.
    /// </summary>
    static bool Press(string button)
    {
        // The level name before the press is kept so the return value can tell whether the button
        // loaded a level.
        string level = Application.loadedLevelName;
        Tagged("preloader", "preloader");
        GameObject menu = new GameObject("menu");
        menu.AddComponent<MainMenu>();
        menu.SendMessage(button);
        Console.WriteLine("Pressed " + button + ": loaded " + Application.loadedLevelName);
        // Only a change of name counts, so a button that reloads the current level also reports
        // false.
        return Application.loadedLevelName != level;
    }

    static GameObject Tagged(string name, string tag)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        return gameObject;
    }

    /// <summary>
    /// The wheels sit at x ±1 and z ±1.5, inside the footprint of the tractor's 2 by 2 by 4 box.
    /// Their radius of 0.5 feeds the rpm formula in Race.
    /// </summary>
    static WheelCollider Wheel(GameObject body, float x, float z)
    {
        WheelCollider wheel = body.AddComponent<WheelCollider>();
        wheel.center = new Vector3(x, -0.5f, z);
        wheel.radius = 0.5f;
        wheel.suspensionDistance = 0.3f;
        return wheel;
    }

    /// <summary>
    /// Runs the race at a fixed 50 frames a second and returns only once a scene load changes the
    /// level name.
    /// </summary>
    static void Race(int chosen, int track, int cans)
    {
        string level = Application.loadedLevelName;
        // At 0.02 s a frame, 50 frames make one second; the brake window and the once-a-second log
        // count frames on that basis.
        Time.deltaTime = 0.02f;
        GameObject ground = new GameObject("ground");
        // The ground box spans x from -50 to 50 and z from -50 to 250, with its top at y 0, so
        // every start point and the goal at z 100 lie above it.
        ground.transform.position = new Vector3(0, -0.5f, 100);
        ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 300);
        GameObject hud = Tagged("hud", "GameController");
        scorekeeper keeper = hud.AddComponent<scorekeeper>();
        keeper.timerGUI = hud.AddComponent<SpriteText>();
        keeper.starGUI = hud.AddComponent<SpriteText>();
        GUITexture driveButton = Tagged("drive", "driveGUI").AddComponent<GUITexture>();
        // The drive touch at (50, 50) falls inside this inset, and the brake touch at (430, 50)
        // falls inside the next one, so each HitTest matches one touch.
        driveButton.pixelInset = new Rect(0, 0, 100, 100);
        GUITexture brakeButton = Tagged("brake", "brakeGUI").AddComponent<GUITexture>();
        brakeButton.pixelInset = new Rect(380, 0, 100, 100);

        TraktorSmoothFollow chase = new GameObject("chase camera").AddComponent<TraktorSmoothFollow>();
        simpleTraktorTest[] tractors = new simpleTraktorTest[6];
        WheelAlignment_Script[] wheels = new WheelAlignment_Script[6];
        for(int i = 0; i < 6; i++)
        {
            // The six tractors stand 6 units apart along x. Cans and goal lie on the chosen
            // tractor's line and trigger within 2.5 units, so the others never reach them.
            GameObject body = Tagged("tractor" + (i + 1), "playerCollider");
            body.transform.position = new Vector3(6 * i, 1, 0);
            body.AddComponent<Rigidbody>();
            body.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
            tractors[i] = body.AddComponent<simpleTraktorTest>();
            tractors[i].rearWheel1 = Wheel(body, -1, -1.5f);
            tractors[i].rearWheel2 = Wheel(body, 1, -1.5f);
            tractors[i].frontWheel1 = Wheel(body, -1, 1.5f);
            tractors[i].frontWheel2 = Wheel(body, 1, 1.5f);
            tractors[i].guiDrive = driveButton;
            tractors[i].guiBrake = brakeButton;
            wheels[i] = new GameObject("wheel" + (i + 1)).AddComponent<WheelAlignment_Script>();
            wheels[i].CorrespondingCollider = tractors[i].rearWheel1;
            // Reflection fills the fields tractorPrefab1 to tractorPrefab6 by name. A missing
            // field makes GetField return null, and SetValue then throws.
            typeof(TraktorSmoothFollow).GetField("tractorPrefab" + (i + 1)).SetValue(chase, body.transform);
        }
        // Only a chosen value from 1 to 6 indexes the array; any other value throws here.
        Transform player = tractors[chosen - 1].transform;

        GameObject water = new GameObject("water camera");
        water.transform.position = new Vector3(0, 20, -10);
        water.transform.rotation = Quaternion.Euler(60, 0, 0);
        water.AddComponent<Camera>();
        ObliqueNear oblique = water.AddComponent<ObliqueNear>();
        oblique.plane = new GameObject("water").transform;
        FollowTransform marker = new GameObject("marker").AddComponent<FollowTransform>();
        marker.targetTransform = player;
        starScript[] cansOnTheWay = new starScript[cans];
        for(int i = 0; i < cans; i++)
        {
            cansOnTheWay[i] = new GameObject("can").AddComponent<starScript>();
            // The cans are spread evenly before the goal. With 3 cans the offsets are 90·1/4 =
            // 22.5, then 45, then 67.5 units along z.
            cansOnTheWay[i].transform.position = player.position + new Vector3(0, 0, 90f * (i + 1) / (cans + 1));
        }
        GoalScript goal = new GameObject("goal").AddComponent<GoalScript>();
        goal.transform.position = player.position + new Vector3(0, 0, 100);
        goal.currentLevel = track;

        // Every Awake runs before any Start, as the engine orders them.
        keeper.Awake();
        chase.Awake();
        keeper.Start();
        foreach(simpleTraktorTest tractor in tractors)
            tractor.Start();
        marker.Start();
        Touch drive = new Touch { position = new Vector2(50, 50) };
        Touch brake = new Touch { position = new Vector2(430, 50) };
        for(int frame = 1; Application.loadedLevelName == level; frame++)
        {
            // The player holds drive, and brake too for the third second.
            Input.touches = frame > 100 && frame <= 150 ? new Touch[] { drive, brake } : new Touch[] { drive };
            foreach(simpleTraktorTest tractor in tractors)
                tractor.FixedUpdate();
            foreach(WheelAlignment_Script wheel in wheels)
                wheel.FixedUpdate();
            foreach(simpleTraktorTest tractor in tractors)
            {
                // Plain physics: driven rear wheels move the tractor forward, and the wheels turn.
                WheelCollider rear = tractor.rearWheel1;
                // The rear wheel drives only when it is not braked. A motorTorque of 100 gives 10
                // units a second, which is 0.2 a frame.
                float speed = rear.motorTorque > 0 && rear.brakeTorque == 0 ? rear.motorTorque / 10 : 0;
                tractor.transform.position += tractor.transform.forward * (speed * Time.deltaTime);
                foreach(WheelCollider wheel in new WheelCollider[] { tractor.rearWheel1, tractor.rearWheel2, tractor.frontWheel1, tractor.frontWheel2 })
                    wheel.rpm = speed / (2 * (float)Math.PI * wheel.radius) * 60;
                Collider collider = tractor.gameObject.GetComponent<BoxCollider>();
                foreach(starScript can in cansOnTheWay)
                {
                    // A can that has been destroyed converts to false through the stub's bool
                    // operator and is skipped.
                    if(can && (can.transform.position - tractor.transform.position).magnitude < 2.5f)
                        can.OnTriggerEnter(collider);
                }
                if((goal.transform.position - tractor.transform.position).magnitude < 2.5f)
                    goal.OnTriggerEnter(collider);
            }
            // A trigger may have loaded a level just now. Breaking here keeps the update calls off
            // objects that LoadLevel has already dropped.
            if(Application.loadedLevelName != level)
                break;
            // The calls follow the engine's per-frame order: the Updates, then LateUpdate, then
            // the camera's OnPreCull, so the chase camera uses this frame's positions.
            keeper.Update();
            goal.Update();
            marker.Update();
            chase.LateUpdate();
            oblique.OnPreCull();
            // Every 50th frame is one simulated second, and frame / 50 gives the whole seconds
            // printed.
            if(frame % 50 == 0)
                Console.WriteLine("{0,4}s  timer {1}  cans {2}  tractor {3}  camera {4}  wheel {5}", frame / 50, keeper.timerGUI.Text, keeper.starGUI.Text, player.position, chase.transform.position, wheels[chosen - 1].transform.position);
        }
        Console.WriteLine("Goal reached: loaded " + Application.loadedLevelName);
    }
}
