// Stand-in for the game engine's built-in components and services (UnityEngine): camera,
// rigidbody, colliders with a raycast against boxes, GUI textures, touches, frame time and
// PlayerPrefs. There is no physics and no rendering: the host sets what they would give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>
        /// Starts as a 60 degree perspective with aspect 4:3, near 0.3 and far 1000.
        /// </summary>
        public Matrix4x4 projectionMatrix = new Matrix4x4(new float[]
        {
            1.299038f, 0, 0, 0,
            0, 1.732051f, 0, 0,
            0, 0, -1000.3f / 999.7f, -1,
            0, 0, -600f / 999.7f, 0
        });

        /// <summary>
        /// From world space to the camera's, where the camera looks down -z.
        /// </summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Vector3 right = transform.rotation * new Vector3(1, 0, 0);
                Vector3 up = transform.up;
                Vector3 back = -transform.forward;
                Vector3 p = transform.position;
                return new Matrix4x4(new float[]
                {
                    right.x, up.x, back.x, 0,
                    right.y, up.y, back.y, 0,
                    right.z, up.z, back.z, 0,
                    -Vector3.Dot(right, p), -Vector3.Dot(up, p), -Vector3.Dot(back, p), 1
                });
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// An axis-aligned box round its object's position.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;

        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public Vector3 center;

        public float radius;

        public float suspensionDistance;

        public float steerAngle;

        public float motorTorque;

        public float brakeTorque;

        public float rpm;

        /// <summary>
        /// The contact that the host last set; there is no physics to find it.
        /// </summary>
        public WheelHit groundHit;

        public void GetGroundHit(out WheelHit hit)
        {
            hit = groundHit;
        }
    }

    public struct WheelHit
    {
        public Vector3 point;

        public float sidewaysSlip;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest BoxCollider of the scene within maxDistance; a ray that starts inside a
        /// box does not hit it.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            direction.Normalize();
            float nearest = maxDistance;
            bool hit = false;
            foreach(GameObject gameObject in GameObject.scene)
            {
                foreach(BoxCollider box in gameObject.components.FindAll(component => component is BoxCollider))
                {
                    Vector3 low = box.transform.position + box.center - box.size * 0.5f - origin;
                    Vector3 high = low + box.size;
                    float[] near = { low.x / direction.x, low.y / direction.y, low.z / direction.z };
                    float[] far = { high.x / direction.x, high.y / direction.y, high.z / direction.z };
                    float enter = float.NegativeInfinity;
                    float exit = float.PositiveInfinity;
                    for(int axis = 0; axis < 3; axis++)
                    {
                        enter = Math.Max(enter, Math.Min(near[axis], far[axis]));
                        exit = Math.Min(exit, Math.Max(near[axis], far[axis]));
                    }
                    if(enter >= 0 && enter <= exit && enter <= nearest)
                    {
                        nearest = enter;
                        hit = true;
                    }
                }
            }
            hitInfo = new RaycastHit();
            hitInfo.point = origin + direction * nearest;
            return hit;
        }
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            return pixelInset.Contains(screenPosition);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host each frame.
        /// </summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Time
    {
        /// <summary>
        /// Set by the host for each frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    /// <summary>
    /// Kept in memory; Save writes every key to playerprefs.txt in the working folder, which the
    /// first access of a later run reads back.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";

        static Dictionary<string, float> values;

        static Dictionary<string, float> Values
        {
            get
            {
                if(values == null)
                {
                    values = new Dictionary<string, float>();
                    if(File.Exists(file))
                    {
                        foreach(string line in File.ReadAllLines(file))
                        {
                            string[] pair = line.Split('=');
                            values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return values;
            }
        }

        public static float GetFloat(string key)
        {
            float value;
            Values.TryGetValue(key, out value);
            return value;
        }

        public static int GetInt(string key)
        {
            return (int)GetFloat(key);
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, float>();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach(KeyValuePair<string, float> pair in Values)
                lines.Add(pair.Key + "=" + pair.Value.ToString("R", CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }
    }
}
