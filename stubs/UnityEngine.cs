// A plain stand-in for the Unity engine: only the members that src/ and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// This stub only checks for null, whereas Unity also treats a destroyed object as false.
    /// </summary>
    public static implicit operator bool(Object obj) => obj is not null;
}

public class GameObject : Object
{
    public Transform transform = new();
    public bool activeSelf = true;
    List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// This stub sets only the flag, whereas Unity's SetActive also affects children and sends
    /// OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    // How the engine calls Awake, Start, FixedUpdate and Update, and the network a command.
    public void SendMessage(string methodName, params object[] args)
    {
        // A component without the method is skipped silently, whereas Unity by default logs an
        // error when nothing receives the message.
        foreach (Component component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = new Quaternion { value = Numerics.Quaternion.Identity };
    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 InverseTransformPoint(Vector3 point) => new Quaternion { value = Numerics.Quaternion.Inverse(rotation.value) } * (point - position);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public float magnitude => System.MathF.Sqrt(Dot(this, this));
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
    internal Numerics.Vector3 ToNumerics() => new Numerics.Vector3(x, y, z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Hands its arithmetic on to System.Numerics, whose conventions are the engine's.
public struct Quaternion
{
    internal Numerics.Quaternion value;

    public static Quaternion Euler(float x, float y, float z)
    {
        float toRadians = System.MathF.PI / 180;
        return new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians) };
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = Numerics.Quaternion.Multiply(a.value, b.value) };

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Numerics.Vector3 turned = Numerics.Vector3.Transform(v.ToNumerics(), q.value);
        return new Vector3(turned.X, turned.Y, turned.Z);
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion { value = Numerics.Quaternion.Lerp(a.value, b.value, Mathf.Clamp(t, 0, 1)) };
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public class Material
{
    public Color color;
}

public class Renderer : Component
{
    public Material material = new();
}

public class TrailRenderer : Renderer
{
    public bool emitting;
}

public enum ForceMode
{
    VelocityChange
}

public class Rigidbody : Component
{
    internal static List<Rigidbody> bodies = new();
    public Vector3 velocity;
    public Vector3 angularVelocity;
    public Vector3 centerOfMass;

    public Rigidbody() => bodies.Add(this);

    public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity = velocity + transform.rotation * force;
    public void AddRelativeTorque(Vector3 torque, ForceMode mode) => angularVelocity = angularVelocity + transform.rotation * torque;
}

public static class Physics
{
    // The physics step for every Rigidbody; no gravity, drag or collisions.
    public static void Simulate(float step)
    {
        foreach (Rigidbody body in Rigidbody.bodies)
        {
            body.transform.position = body.transform.position + body.velocity * step;
            Numerics.Quaternion turn = Numerics.Quaternion.CreateFromAxisAngle(body.angularVelocity.normalized.ToNumerics(), body.angularVelocity.magnitude * step);
            body.transform.rotation.value = turn * body.transform.rotation.value;
        }
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
}

public static class Time
{
    /// <summary>
    /// Always 0.02 in this stub, whereas in Unity it is the frame's duration outside FixedUpdate.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public enum DeviceType
{
    Handheld,
    Desktop
}

public static class SystemInfo
{
    /// <summary>
    /// A settable field in this stub, whereas Unity's deviceType is read-only.
    /// </summary>
    public static DeviceType deviceType = DeviceType.Desktop;
}

public static class Random
{
    static System.Random source = new();

    // A random opaque colour.
    public static Color ColorHSV() => new Color(source.NextSingle(), source.NextSingle(), source.NextSingle(), 1);
}
