// Stand-ins for the engine's built-in components: Animator, Animation, Rigidbody, Collider,
// AudioSource, NavMeshAgent, and the Collision and AudioClip that go with them. Physics is not
// rebuilt: the host delivers OnTriggerEnter, OnTriggerExit and OnCollisionEnter with SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the animation parameters; an unknown one reads false or 0.
	/// </summary>
	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.GetValueOrDefault(name);
		}
	}

	public enum WrapMode
	{
		Once
	}

	public class Animation : Component
	{
		public WrapMode wrapMode;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	/// <summary>
	/// No gravity and no collisions: Engine.Step moves the transform by velocity each frame.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force)
		{
			velocity += force * (Time.deltaTime / mass);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class AudioSource : Component
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Moves straight toward its destination at speed each frame; its velocity is that motion, and
	/// zero once there.
	/// </summary>
	public class NavMeshAgent : Component
	{
		public float speed = 3.5f;
		public Vector3 destination { get; private set; }
		public Vector3 velocity { get; private set; }
		bool hasDestination;

		public void SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
		}

		internal void Move(float deltaTime)
		{
			Vector3 offset = destination - transform.position;
			velocity = new Vector3(0, 0, 0);
			if (!hasDestination || offset.magnitude == 0)
			{
				return;
			}
			if (offset.magnitude <= speed * deltaTime)
			{
				transform.position = destination;
				return;
			}
			velocity = offset * (speed / offset.magnitude);
			transform.position += velocity * deltaTime;
		}
	}
}
