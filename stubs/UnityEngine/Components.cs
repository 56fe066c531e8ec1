// Stand-in for the Unity engine (UnityEngine): the built-in components that src/ uses. Nothing is
// drawn or simulated; a played sound is printed.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>The world box around the object; empty while the object is inactive.</summary>
		public Bounds bounds
		{
			get { return gameObject.activeInHierarchy ? new Bounds(transform.position, Size) : new Bounds(); }
		}

		internal virtual Vector3 Size
		{
			get { return new Vector3(); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Size
		{
			get { return size; }
		}
	}

	// Gravity is not simulated: the game's own scripts move every body.
	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool playOnAwake = true;

		public void Play()
		{
			if (enabled && clip != null)
				Console.WriteLine("play " + clip.name);
		}

		void OnEnable()
		{
			if (playOnAwake)
				Play();
		}
	}

	// Animation clips are only drawn, and nothing here draws.
	public class Animator : Behaviour
	{
		public float speed = 1;

		public void Play(string stateName)
		{
		}

		public void SetTrigger(string name)
		{
		}
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	/// <summary>An orthographic camera: orthographicSize is half the height of the view in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.all.OfType<Camera>().FirstOrDefault(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / unit + Screen.width / 2f, (position.y - c.y) / unit + Screen.height / 2f, position.z - c.z);
		}
	}
}
