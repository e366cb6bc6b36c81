// Stands in for the Unity engine: components with only the members that the game's scripts call.
// Renderers draw nothing, audio sources play nothing, and textures and clips are named blanks.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>Calls the method on this object, then on its parents through transform.parent.</summary>
		public void SendMessageUpwards(string method, object value)
		{
			for (var t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(method, value);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	public class AudioSource : Component
	{
		public float time;

		public void PlayOneShot(AudioClip clip) { Console.Error.WriteLine("plays " + clip.name); }
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }
}
