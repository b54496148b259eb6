// Stand-in for the Unity engine: objects, the scene hierarchy and the components that the scripts
// use. Renderer, sound and animation only hold what is set on them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the whole hierarchy of original into the scene, each component field by field, with
		/// references inside the hierarchy bound to their copies, and returns the copy of original.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(part != null ? part.gameObject : (GameObject) original, null, copies);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
				if (made is MonoBehaviour) Rebind((Component) made, copies);
			return copies[original];
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component part in source.components)
				if (!(part is Transform)) {
					Component made = (Component) part.MemberwiseClone();
					made.gameObject = copy;
					if (made is MonoBehaviour) ((MonoBehaviour) made).started = false;
					copy.components.Add(made);
					copies[part] = made;
				}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void Rebind (Component made, Dictionary<Object, Object> copies)
		{
			for (Type type = made.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Array list = field.GetValue(made) as Array;
					if (list != null && list.Rank == 1) {
						list = (Array) list.Clone();
						for (int i = 0; i < list.Length; i++) list.SetValue(Bound(list.GetValue(i), copies), i);
						field.SetValue(made, list);
					}
					else field.SetValue(made, Bound(field.GetValue(made), copies));
				}
		}

		static object Bound (object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			return value is Object && copies.TryGetValue((Object) value, out copy) ? copy : value;
		}

		/// <summary>
		/// Takes a GameObject and its children out of the scene.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gone = (GameObject) obj;
			gone.transform.parent = null;
			gone.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool asset;
		internal bool destroyed;

		/// <summary>
		/// A new GameObject is in the scene; one made by Engine.Prefab, and all below it, is not.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;

		/// <summary>
		/// Active, in the scene, and under active parents only.
		/// </summary>
		public bool activeInHierarchy
		{
			get {
				Transform parent = transform.parent;
				return activeSelf && (parent == null ? !asset && !destroyed : parent.gameObject.activeInHierarchy);
			}
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T) components.Find(part => part is T);
		}

		/// <summary>
		/// The first such component on this object or an active one below it.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find(item => item.name == name && item.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find(item => item.tag == tag && item.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll(item => item.tag == tag && item.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	/// <summary>
	/// Local position and rotation under the parent; position and rotation are world values.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Quaternion localRotation { get { return local; } set { local = value.normalized; } }

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return up; }
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? local : up.rotation * local; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value.normalized; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children[index];
		}

		/// <summary>
		/// Walks the children by a path such as "Grouped/guns/T1", inactive ones too.
		/// </summary>
		public Transform Find (string name)
		{
			Transform found = this;
			foreach (string step in name.Split('/'))
				if (found != null) found = found.children.Find(child => child.gameObject.name == step);
			return found;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		/// <summary>
		/// Turns about the object's own axes.
		/// </summary>
		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = local * Quaternion.Euler(eulerAngles);
		}
	}

	public class Texture : Object
	{
		public float mipMapBias;
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade (string animation, float fadeLength)
		{
			playing = animation;
		}

		public bool IsPlaying (string name)
		{
			return playing == name;
		}
	}

	public class CharacterController : Component
	{
		public void Move (Vector3 motion)
		{
			transform.position += motion;
		}
	}

	/// <summary>
	/// An orthographic camera: a screen point becomes a ray along the camera's forward axis.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get {
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				Camera found = tagged == null ? null : tagged.GetComponent<Camera>();
				return found != null && found.enabled ? found : null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}
	}
}
