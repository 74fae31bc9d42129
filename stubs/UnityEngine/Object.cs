// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), which cannot run here. The lifecycle messages are called by name
// through reflection, as the engine does; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		// While a scene or a copy is being built, no lifecycle message is sent.
		internal static int loading;
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in all.ToArray())
			{
				T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
				if (found != null)
					return found;
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// No scene is ever unloaded here.
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject copy;
			loading++;
			try
			{
				copy = CopyTree(source, null, copies);
				copy.name = source.name + "(Clone)";
				copy.transform.localPosition = source.transform.position;
				foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(copies))
				{
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields((Component)pair.Key, (Component)pair.Value, copies);
				}
			}
			finally
			{
				loading--;
			}
			copy.Refresh();
			return copies[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.ToArray())
			{
				if (!(component is Transform))
					copies[component] = copy.AddComponent(component.GetType());
			}
			foreach (Transform child in source.transform)
				CopyTree(child.gameObject, copy.transform, copies);
			return copy;
		}

		// Copies the fields Unity serializes; references into the copied hierarchy point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
		{
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Fields are copied by reference, so an array, a list or a plain class object
					// is shared with the original in this stub, whereas Unity's Instantiate gives
					// the copy its own serialized copy of each.
					if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)) || typeof(Delegate).IsAssignableFrom(field.FieldType))
						continue;
					object value = field.GetValue(from);
					Object copied;
					if (value is Object && copies.TryGetValue((Object)value, out copied))
						value = copied;
					field.SetValue(to, value);
				}
			}
			Behaviour behaviour = from as Behaviour;
			if (behaviour != null)
				((Behaviour)to).enabled = behaviour.enabled;
		}

		/// <summary>
		/// This stub destroys at once, detaching and removing the object immediately, while Unity's
		/// Destroy waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object target)
		{
			if (target == null)
				return;
			GameObject go = target as GameObject;
			if (go != null)
			{
				go.transform.Attach(null);
				go.DestroyTree();
			}
			else
			{
				((Component)target).gameObject.components.Remove((Component)target);
				((Component)target).Kill();
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			component.Refresh();
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T)
					return (T)(object)component;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
					found.Add((T)(object)component);
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { value.GetType() }, null);
				if (method == null)
					continue;
				received = true;
				MonoBehaviour.Invoke(method, component, value);
			}
			// A missing receiver only logs a warning in this stub, while Unity's SendMessage with
			// its default options logs an error.
			if (!received)
				Debug.LogWarning("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal void Refresh()
		{
			foreach (Component component in components.ToArray())
				component.Refresh();
			foreach (Transform child in transform)
				child.gameObject.Refresh();
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform)
				child.gameObject.DestroyTree();
			foreach (Component component in components.ToArray())
				component.Kill();
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual void Refresh()
		{
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		bool awoken, live, started;

		// Awake once, the first time the object is active; OnEnable/OnDisable as that changes.
		internal override void Refresh()
		{
			if (destroyed || loading > 0)
				return;
			if (!awoken)
			{
				if (!gameObject.activeInHierarchy)
					return;
				awoken = true;
				Send("Awake");
			}
			bool on = !destroyed && enabled && gameObject.activeInHierarchy;
			if (on == live)
				return;
			live = on;
			Send(on ? "OnEnable" : "OnDisable");
		}

		internal override void Kill()
		{
			if (live)
			{
				live = false;
				Send("OnDisable");
			}
			if (awoken)
				Send("OnDestroy");
			base.Kill();
		}

		/// <summary>
		/// One frame, as the engine runs it: the time advances, then Start for the behaviours that
		/// have not started and Update for every live one.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in all.ToArray())
				behaviours.AddRange(go.GetComponents<MonoBehaviour>());
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.live && behaviour.started)
					behaviour.Send("Update");
			}
		}

		void Send(string message)
		{
			MethodInfo method;
			string key = GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type type = GetType(); type != null && method == null; type = type.BaseType)
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			if (method != null)
				Invoke(method, this);
		}

		internal static void Invoke(MethodInfo method, object target, params object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// The parent's world position plus the local one; rotation and scale are not applied.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
				gameObject.Refresh();
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal void Attach(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
