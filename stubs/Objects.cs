// Stand-in for the Unity engine: objects, components, the transform hierarchy, the object lifecycle
// (Awake when first active, OnEnable/OnDisable, Start before the first Update) and Instantiate/Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string msName = string.Empty;
		internal bool mbDestroyed;

		public virtual string name { get { return msName; } set { msName = value; } }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mbDestroyed;
			bool bNull = (object)b == null || b.mbDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Compares references only, so a destroyed object's Equals(null) is false here, while
		/// Unity's Equals, like its ==, treats a destroyed object as null.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name, while Unity's ToString adds the type in parentheses after the name.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here: passing a component throws an
			// InvalidCastException, whereas Unity clones that component's object and returns the
			// matching component of the copy.
			GameObject go = (GameObject)original;
			return Clone(go, go.transform.position, go.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone((GameObject)original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if ((object)obj != null) Engine.MarkForDestroy(obj);
		}

		static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy(original, Engine.Holding.transform, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.transform.parent = null;
			return copy;
		}

		static GameObject CopyHierarchy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.SetActive(original.activeSelf);
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.mComponents)
			{
				if (c is Transform) continue;
				map[c] = copy.AddComponent(c.GetType());
			}
			foreach (Transform child in original.transform.mChildren.ToArray())
				CopyHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Behaviour behaviour = from as Behaviour;
			if ((object)behaviour != null) ((Behaviour)to).enabled = behaviour.enabled;
			// Copies every instance field declared below MonoBehaviour, private and non-serialized
			// ones included, whereas Unity's Instantiate carries over only serialized fields and
			// leaves the rest at their defaults.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, MapValue(f.GetValue(from), map));
			}
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(MapValue(item, map));
				return copy;
			}
			// Only arrays and generic lists get new containers, so an instance of a [Serializable]
			// class ends up shared between the original and the copy, whereas Unity's serializer
			// gives the copy its own instance.
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		bool mbActiveSelf = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf { get { return mbActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (mbDestroyed || !mbActiveSelf) return false;
				Transform p = transform.parent;
				return (object)p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			mbActiveSelf = value;
			if (was != activeInHierarchy) Propagate(!was);
		}

		/// <summary>Wakes and enables, or disables, the components below this object.</summary>
		internal void Propagate(bool active)
		{
			foreach (Component c in mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (active) mb.Wake();
				else mb.CallDisable();
			}
			foreach (Transform child in transform.mChildren.ToArray())
			{
				if (child.gameObject.mbActiveSelf) child.gameObject.Propagate(active);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			if (c is MonoBehaviour) InitSerialized(c, 0);
			c.gameObject = this;
			mComponents.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy) mb.Wake();
			return c;
		}

		/// <summary>
		/// As Unity's serializer does, a script's null public fields of serializable types start out
		/// empty: strings, arrays, lists and [Serializable] classes.
		/// </summary>
		static void InitSerialized(object target, int depth)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, string.Empty);
				else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (depth < 7 && t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object value = Activator.CreateInstance(t);
					InitSerialized(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in mComponents)
			{
				if (!c.mbDestroyed && c is T) return c as T;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) where T : class
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in mComponents)
			{
				if (!c.mbDestroyed && c is T) found.Add(c as T);
			}
			foreach (Transform child in transform.mChildren) child.gameObject.Collect(found, includeInactive);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>Calls the named method on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.mbAwoken && !mb.mbDestroyed) Engine.Call(mb, methodName, value);
			}
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool mbEnabled = true;

		public bool enabled
		{
			get { return mbEnabled; }
			set
			{
				if (mbEnabled == value) return;
				mbEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb == null || !mb.mbAwoken || !gameObject.activeInHierarchy) return;
				if (value) mb.CallEnable();
				else mb.CallDisable();
			}
		}

		/// <summary>Enabled and on an active object.</summary>
		public bool isActiveAndEnabled { get { return mbEnabled && !mbDestroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mbAwoken, mbStarted, mbOnEnableCalled;
		internal readonly List<Coroutine> mCoroutines = new List<Coroutine>();

		internal void Wake()
		{
			if (!mbAwoken)
			{
				mbAwoken = true;
				Engine.Call(this, "Awake");
			}
			if (enabled && !mbDestroyed && gameObject.activeInHierarchy) CallEnable();
		}

		internal void CallEnable()
		{
			if (mbOnEnableCalled) return;
			mbOnEnableCalled = true;
			Engine.Call(this, "OnEnable");
		}

		internal void CallDisable()
		{
			if (!mbOnEnableCalled) return;
			mbOnEnableCalled = false;
			Engine.Call(this, "OnDisable");
		}

		/// <summary>Runs the routine to its first yield at once, then on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(routine);
			mCoroutines.Add(co);
			Engine.Resume(this, co);
			return co;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator mRoutine;
		internal float mfResumeAt;
		internal int miStartFrame;
		internal Coroutine(IEnumerator routine) { mRoutine = routine; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mfSeconds;
		public WaitForSeconds(float seconds) { mfSeconds = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 mvLocalPosition;
		Quaternion mqLocalRotation = Quaternion.identity;
		Vector3 mvLocalScale = Vector3.one;
		Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if ((object)mParent != null) mParent.mChildren.Remove(this);
			mParent = newParent;
			if ((object)newParent != null) newParent.mChildren.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		public Vector3 localPosition { get { return mvLocalPosition; } set { mvLocalPosition = value; } }
		public Quaternion localRotation { get { return mqLocalRotation; } set { mqLocalRotation = value; } }
		public Vector3 localScale { get { return mvLocalScale; } set { mvLocalScale = value; } }

		public Vector3 lossyScale
		{
			get { return (object)mParent == null ? mvLocalScale : Vector3.Scale(mParent.lossyScale, mvLocalScale); }
		}

		public Vector3 position
		{
			get
			{
				if ((object)mParent == null) return mvLocalPosition;
				return mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, mvLocalPosition);
			}
			set
			{
				if ((object)mParent == null) { mvLocalPosition = value; return; }
				Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
				Vector3 s = mParent.lossyScale;
				mvLocalPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return (object)mParent == null ? mqLocalRotation : mParent.rotation * mqLocalRotation; }
			set { mqLocalRotation = (object)mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		/// <summary>
		/// Read-only in this stub, while Unity's eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
