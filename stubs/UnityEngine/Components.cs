// Stand-in for the Unity engine: the built-in components that the scripts use. Physics here only
// keeps velocities; nothing moves bodies or finds overlaps, the host delivers the triggers.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		/// <summary>A velocity change adds as is; a force acts over this frame on a unit mass.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += Scaled(force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			angularVelocity += Scaled(torque, mode);
		}

		static Vector3 Scaled(Vector3 amount, ForceMode mode)
		{
			return mode == ForceMode.VelocityChange ? amount : amount * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	[RequireComponent(typeof(Renderer))]
	public class TextMesh : Component
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		/// <summary>Plays the clip on a new "One shot audio" object there, kept until the level is left.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject oneShot = new GameObject("One shot audio");
			oneShot.transform.position = position;
			AudioSource source = oneShot.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}
}
