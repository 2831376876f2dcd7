// Stand-in for the game engine's math types (UnityEngine): vectors, quaternions, matrices, Mathf
// and Rect, computed for real, with only the members that the scripts and the example call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;

        public float y;

        public static Vector2 zero = new Vector2(0, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public static Vector3 forward = new Vector3(0, 0, 1);

        public static Vector3 up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(Dot(this, this)); }
        }

        public void Normalize()
        {
            // A zero vector becomes NaN here, while the engine sets a vector too short to
            // normalize to zero.
            this = this * (1 / magnitude);
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Vector4
    {
        public float x;

        public float y;

        public float z;

        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static float Dot(Vector4 a, Vector4 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        public static Vector4 operator *(Vector4 a, float d)
        {
            return new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
        }

        public static implicit operator Vector4(Vector3 v)
        {
            return new Vector4(v.x, v.y, v.z, 0);
        }
    }

    public struct Quaternion
    {
        public float x;

        public float y;

        public float z;

        public float w;

        public static Quaternion identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// Rotates about z, then x, then y, as the engine does.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Turn(y, Vector3.up) * Turn(x, new Vector3(1, 0, 0)) * Turn(z, Vector3.forward);
        }

        static Quaternion Turn(float degrees, Vector3 axis)
        {
            float half = degrees * Mathf.Deg2Rad / 2;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        /// <summary>
        /// The rotation that looks along forward with the world's up above it.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero vector gives NaN angles here, while the engine returns the identity rotation
            // for it.
            float pitch = (float)Math.Asin(-forward.y / forward.magnitude);
            float yaw = (float)Math.Atan2(forward.x, forward.z);
            return Euler(pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0);
        }

        /// <summary>
        /// The angles about x, y and z, each in 0 to 360, that Euler turns back into this rotation.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double angleX = Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
                double angleY = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double angleZ = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(angleX), Degrees(angleY), Degrees(angleZ));
            }
        }

        static float Degrees(double radians)
        {
            double degrees = radians * Mathf.Rad2Deg % 360;
            return (float)(degrees < 0 ? degrees + 360 : degrees);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }

    /// <summary>
    /// Column-major: the value at row r and column c has the index r + 4 * c.
    /// </summary>
    public struct Matrix4x4
    {
        /// <summary>
        /// A default Matrix4x4 holds no array in this stub, so reading any entry throws, while the
        /// engine's default reads as zeros.
        /// </summary>
        float[] values;

        internal Matrix4x4(float[] values)
        {
            this.values = values;
        }

        public float this[int index]
        {
            get { return values[index]; }
            set
            {
                values = (float[])values.Clone();
                values[index] = value;
            }
        }

        public Matrix4x4 inverse
        {
            get
            {
                double[,] rows = new double[4, 8];
                for(int r = 0; r < 4; r++)
                {
                    for(int c = 0; c < 4; c++)
                        rows[r, c] = values[r + 4 * c];
                    rows[r, r + 4] = 1;
                }
                for(int c = 0; c < 4; c++)
                {
                    int pivot = c;
                    for(int r = c + 1; r < 4; r++)
                    {
                        if(Math.Abs(rows[r, c]) > Math.Abs(rows[pivot, c]))
                            pivot = r;
                    }
                    double scale = rows[pivot, c];
                    for(int k = 0; k < 8; k++)
                    {
                        double swapped = rows[pivot, k];
                        rows[pivot, k] = rows[c, k];
                        rows[c, k] = swapped / scale;
                    }
                    for(int r = 0; r < 4; r++)
                    {
                        double factor = r == c ? 0 : rows[r, c];
                        for(int k = 0; k < 8; k++)
                            rows[r, k] -= factor * rows[c, k];
                    }
                }
                float[] result = new float[16];
                for(int i = 0; i < 16; i++)
                    result[i] = (float)rows[i % 4, i / 4 + 4];
                return new Matrix4x4(result);
            }
        }

        public static Vector4 operator *(Matrix4x4 m, Vector4 v)
        {
            float[] result = new float[4];
            for(int r = 0; r < 4; r++)
                result[r] = m[r] * v.x + m[r + 4] * v.y + m[r + 8] * v.z + m[r + 12] * v.w;
            return new Vector4(result[0], result[1], result[2], result[3]);
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            Vector4 result = this * new Vector4(point.x, point.y, point.z, 1);
            return new Vector3(result.x, result.y, result.z) * (1 / result.w);
        }

        public Vector3 MultiplyVector(Vector3 vector)
        {
            Vector4 result = this * (Vector4)vector;
            return new Vector3(result.x, result.y, result.z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Sign(float f)
        {
            return f >= 0 ? 1 : -1;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }

        /// <summary>
        /// Lerps the other way round the circle where that is shorter.
        /// </summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if(delta > 180)
                delta -= 360;
            return a + delta * Math.Clamp(t, 0, 1);
        }
    }

    public struct Rect
    {
        public float x;

        public float y;

        public float width;

        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector3 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }
}
