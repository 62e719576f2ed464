// A plain stand-in of Unity's engine, with no physics and no drawing: vectors, and the components
// that the game's scripts read and set. They hold their values; nothing moves, sounds or draws.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        private static Quaternion Axis(float x, float y, float z, float degrees)
        {
            var half = degrees * Math.PI / 360;
            var sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Component
    {
        public AnimationClip clip;
        private double playingUntil = -1;

        public bool isPlaying => Engine.now < playingUntil - 1e-6;

        /// <summary>
        /// The name is ignored: this stub plays its one clip, for the clip's length or not at all
        /// without one, where Unity plays the clip of that name.
        /// </summary>
        public bool Play(string animation)
        {
            playingUntil = Engine.now + (clip ? clip.length : 0);
            return true;
        }
    }

    public class Animator : Component
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class AudioClip : Object
    {
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool loop;
        public AudioRolloffMode rolloffMode;
        public float volume = 1;
        /// <summary>
        /// A plain field that Play and Stop set; in Unity isPlaying is read-only and follows the
        /// sound itself.
        /// </summary>
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Component
    {
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float suspensionDistance;
        // How far the ground has pushed the wheel up its suspension: physics would work it out, here it is set.
        public float compression;

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position - transform.up * (suspensionDistance - compression);
            quat = transform.rotation;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Toggle : Component
    {
        public bool isOn = true;
    }
}
