// Stand-in for the game engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members that the game, the plug-in stand-ins and the player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject is copied; any other object comes back as itself, where Unity
			// clones it as well, and for a component clones its whole GameObject and returns the
			// copy's component.
			return original is GameObject go ? go.Clone(go.name + "(Clone)") : original;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null) PlayerLoop.destroys.Add((obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public bool active = true;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) PlayerLoop.objects.Add(this);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(string className) { return AddComponent(PlayerLoop.FindType(className)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			PlayerLoop.Call(component, "Awake");
			return component;
		}

		public Component GetComponent(string type) { return GetComponent(PlayerLoop.FindType(type)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) PlayerLoop.Call(behaviour, methodName, value);
		}

		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();

		internal GameObject Clone(string cloneName)
		{
			var copy = new GameObject(cloneName) { active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (var component in components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies fields shallowly, so a copied script still points at
				// objects of the original, where Unity repoints references inside the cloned
				// hierarchy to the copies.
				var c = component.Copy();
				c.gameObject = copy;
				copy.components.Add(c);
			}
			foreach (Transform child in transform) child.gameObject.Clone(child.gameObject.name).transform.Attach(copy.transform);
			foreach (var behaviour in copy.components.OfType<MonoBehaviour>()) PlayerLoop.Call(behaviour, "Awake");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Collider collider => gameObject.collider;

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		private Transform _parent;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal Q localRotation = Q.Identity;

		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position, s = lossyScale;
				Q r = rotation;
				Attach(value);
				rotation = r;
				position = p;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		internal void Attach(Transform newParent)
		{
			_parent?.children.Remove(this);
			_parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform root => _parent == null ? this : _parent.root;

		internal Q rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Q.Inverse(_parent.rotation) * value;
		}

		public Vector3 lossyScale
		{
			get
			{
				if (_parent == null) return localScale;
				Vector3 ps = _parent.lossyScale;
				return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (_parent == null) return localPosition;
				Vector3 s = _parent.lossyScale;
				return _parent.position + Turn(_parent.rotation, new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z));
			}
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, v = Turn(Q.Inverse(_parent.rotation), value - _parent.position);
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Vector3 eulerAngles { get => ToEuler(rotation); set => rotation = FromEuler(value); }

		public Vector3 localEulerAngles { get => ToEuler(localRotation); set => localRotation = FromEuler(value); }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * FromEuler(eulerAngles); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public void Translate(Vector3 translation) { position = position + Turn(rotation, translation); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		private static Vector3 Turn(Q q, Vector3 v)
		{
			var r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q);
			return new Vector3(r.X, r.Y, r.Z);
		}

		// The engine applies Z, then X, then Y; so does CreateFromYawPitchRoll (roll, pitch, yaw).
		internal static Q FromEuler(Vector3 e)
		{
			return Q.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad);
		}

		internal static Vector3 ToEuler(Q q)
		{
			double x = Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
			double y = Math.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
			double z = Math.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
			return new Vector3(Degrees(x), Degrees(y), Degrees(z));
		}

		private static float Degrees(double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d);
		}
	}
}
