// Stand-in for the Unity engine: only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Threading;
namespace UnityEngine;

public class Object {
	/// <summary>
	/// Only a null check here; Unity's operator also gives false for a destroyed object.
	/// </summary>
	public static implicit operator bool (Object o) => o != null;
}
public class GameObject : Object {
	public List<Component> components = new();
	public Transform transform;
	public GameObject () { transform = AddComponent<Transform>(); }
	/// <summary>
	/// No Awake or OnEnable runs here, unlike Unity's AddComponent, so callers start components
	/// themselves.
	/// </summary>
	public T AddComponent<T> () where T : Component, new() { T c = new() { gameObject = this }; components.Add(c); return c; }
}
public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Light light => GetComponent<Light>();
	public Renderer renderer => GetComponent<Renderer>();
	public T GetComponent<T> () where T : Component => (T)gameObject.components.Find(c => c is T);
}
public class MonoBehaviour : Component {
	public static void print (object message) => Console.WriteLine(message);
	/// <summary>
	/// Runs on a background thread and finds only public methods, whereas Unity calls from its main
	/// loop and also finds private methods.
	/// </summary>
	public void InvokeRepeating (string methodName, float time, float repeatRate) => new Thread(() => {
		for (float wait = time; ; wait = repeatRate) { Thread.Sleep((int)(wait * 1000)); GetType().GetMethod(methodName).Invoke(this, null); }
	}) { IsBackground = true }.Start();
}
public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition, forward = new(0, 0, 1);
	Vector3 right => new Vector3(forward.z, 0, -forward.x).normalized;
	Vector3 up => new(forward.y * right.z, forward.z * right.x - forward.x * right.z, -forward.y * right.x);
	public Vector3 position { get => parent ? parent.position + localPosition : localPosition; set => localPosition = parent ? value - parent.position : value; }
	public void LookAt (Transform target) => forward = (target.position - position).normalized;
	public Vector3 TransformDirection (Vector3 v) => right * v.x + up * v.y + forward * v.z;
}
public record struct Vector3 (float x, float y, float z) {
	public static Vector3 operator + (Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static float Distance (Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));
	/// <summary>
	/// A zero vector gives NaN components here; Unity's normalized returns the zero vector.
	/// </summary>
	public Vector3 normalized => this * (1 / Distance(this, default));
	public override string ToString () => $"({x}, {y}, {z})";
}
public record struct Vector2 (float x, float y);
public record struct Color (float r, float g, float b, float a) {
	public static Color cyan => new(0, 1, 1, 1);
}
public static class Random {
	public static float Range (float min, float max) => min + value * (max - min);
	public static int Range (int min, int max) => System.Random.Shared.Next(min, max);
	public static float value => System.Random.Shared.NextSingle();
}
public class SphereCollider : Component {
	public float radius = 0.5f;
	public SphereCollider () { Physics.colliders.Add(this); }
}
public struct RaycastHit {
	public Vector3 point;
}
public static class Physics {
	public static List<SphereCollider> colliders = new();
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
		float nearest = float.MaxValue;
		foreach (SphereCollider sphere in colliders) {
			Vector3 o = origin - sphere.transform.position;
			float b = Vector3.Dot(o, direction), t = -b - MathF.Sqrt(b * b - Vector3.Dot(o, o) + sphere.radius * sphere.radius);
			if (t >= 0 && t < nearest) nearest = t;
		}
		hit = new RaycastHit { point = origin + direction * nearest };
		return nearest < float.MaxValue;
	}
}
public class Texture2D : Object {}
public class Material : Object {
	public Dictionary<string, Color> colors = new();
	public Texture2D mainTexture;
	public Vector2 mainTextureOffset, mainTextureScale;
	public void SetColor (string name, Color color) => colors[name] = color;
}
public class Renderer : Component {
	public Material material = new();
}
public class LineRenderer : Renderer {
	public float startWidth, endWidth;
	public Vector3[] positions = [];
	public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
	public void SetVertexCount (int count) => Array.Resize(ref positions, count);
	public void SetPosition (int index, Vector3 position) => positions[index] = position;
}
public class Light : Component {
	public Color color;
	public float intensity = 1, range = 10;
}
public record struct Rect (float x, float y, float width, float height) {
	public bool Contains (Vector2? p) => p?.x >= x && p?.x < x + width && p?.y >= y && p?.y < y + height;
}
public static class Screen {
	public static int width = 800;
}
public static class GUI {
	public static Vector2? click;
	/// <summary>
	/// Answers at once from the stored click rather than from Unity's input events.
	/// </summary>
	public static float HorizontalSlider (Rect position, float value, float left, float right) => position.Contains(click) ? left + (right - left) * (click.Value.x - position.x) / position.width : value;
	public static bool Button (Rect position, string text) => position.Contains(click);
}
