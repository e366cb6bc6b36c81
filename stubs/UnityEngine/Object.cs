// Stands in for the Unity engine: a plain stand-in with only the members that the game's scripts
// call. It draws nothing and plays no sound.
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661 // == treats a destroyed object as null; Equals stays by reference
namespace UnityEngine
{
	/// <summary>
	/// Keeps the scene as a plain list of GameObjects, and Instantiate copies each component's
	/// fields into the clone; because it casts its argument to GameObject, cloning a lone component
	/// throws InvalidCastException, unlike Unity.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;
		static readonly List<Object> doomed = new List<Object>();

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		/// <summary>Clones a GameObject with copies of its components' fields into the running scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			clone.components.Clear();
			foreach (var component in prefab.components)
			{
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is Renderer renderer)
					renderer.material = (Material)renderer.material.MemberwiseClone();
				clone.components.Add(copy);
			}
			// Only the position is set here; the rotation argument is ignored, unlike Unity, which
			// applies it to the clone.
			clone.transform.position = position;
			foreach (var component in clone.components.ToArray())
				Player.Send(component, "Awake");
			return clone;
		}

		/// <summary>Removes a GameObject with its components, or one component, at the end of the frame.</summary>
		public static void Destroy(Object obj) { doomed.Add(obj); }

		internal static void DestroyDoomed()
		{
			foreach (var obj in doomed)
			{
				obj.destroyed = true;
				if (obj is GameObject gameObject)
				{
					GameObject.scene.Remove(gameObject);
					gameObject.components.ForEach(c => c.destroyed = true);
				}
				else if (obj is Component component)
					component.gameObject.components.Remove(component);
			}
			doomed.Clear();
		}

		internal static void DestroyScene()
		{
			doomed.AddRange(GameObject.scene);
			DestroyDoomed();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		/// <summary>Joins the running scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>Adds the component and runs its Awake at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Player.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public void SendMessage(string method, params object[] args)
		{
			foreach (var component in components.ToArray())
				Player.Send(component, method, args);
		}

		public static GameObject Find(string name) { return scene.Find(g => g.name == name); }

		/// <summary>
		/// A tag that was never defined gives an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.FindAll(g => g.tag == tag).ToArray(); }
	}
}
