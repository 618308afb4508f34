// Stand-in for the Unity engine (not Unity itself): objects, components and the transform tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False for null and, as in the engine, once destroyed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>A game object goes at the end of the frame, with its children.</summary>
		public static void Destroy(Object o)
		{
			// Unlike Unity, where destroying a component removes only that component, this stub
			// turns a component into its whole game object, so the object and its children go too.
			if (o is Component) o = ((Component)o).gameObject;
			if (o is GameObject) Engine.doomed.Add((GameObject)o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o is Component ? ((Component)o).gameObject : (GameObject)o;
			g.transform.Root().gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Only the object's own flag; an inactive object gets no calls and isn't found.</summary>
		public bool active { get { return isActive; } set { isActive = value; } }

		public void SetActiveRecursively(bool state)
		{
			isActive = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>The object itself first, then its children, depth first.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			// Unity leaves out components on inactive objects unless told to include them. This
			// stub collects from every object, active or not, and GetComponentInChildren takes the
			// first entry of that list.
			List<Component> found = components.FindAll(c => type.IsInstanceOfType(c));
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		/// <summary>The first active object of that name, in the order the objects were made.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.isActive && !g.destroyed && g.name == name);
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public Light light { get { return (Light)GetComponent(typeof(Light)); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		Vector3 pos;
		Vector3 scale = new Vector3(1, 1, 1);
		Quaternion rot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }

		/// <summary>World space; the children move along.</summary>
		public Vector3 position
		{
			get { return pos; }
			set
			{
				Vector3 delta = value - pos;
				pos = value;
				foreach (Transform child in children) child.Shift(delta);
			}
		}

		void Shift(Vector3 delta) { position = pos + delta; }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return scale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(scale.x * p.x, scale.y * p.y, scale.z * p.z);
			}
		}

		/// <summary>
		/// Setting the rotation here neither moves nor turns any child, whereas in Unity a parent's
		/// rotation carries its children along.
		/// </summary>
		public Quaternion rotation { get { return rot; } set { rot = value; } }
		public Vector3 right { get { return rot * Vector3.right; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Light : Behaviour { }

	public class Camera : Behaviour
	{
		/// <summary>The camera that renders: the first active one.</summary>
		public static Camera current
		{
			get
			{
				foreach (GameObject g in Engine.objects)
				{
					Component camera = g.GetComponent(typeof(Camera));
					if (g.active && !g.destroyed && camera != null) return (Camera)camera;
				}
				return null;
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Texture : Object
	{
		public int width = 256;
		public int height = 256;
	}

	public class TextAsset : Object
	{
		public TextAsset(string name, string text) { this.name = name; this.text = text; }
		public string text { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent here adds nothing extra; Unity adds a required
		/// component when it is missing.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
