// The host's part of the engine stand-in, not Unity API: the scene, the frame loop and the keys
// pressed. A host (the example, the tests) builds a scene and calls Step once a frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, repeatRate;
			public int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static int frame;

		internal static GameObject[] Live()
		{
			return scene.Where(go => go.activeInHierarchy).ToArray();
		}

		static MonoBehaviour[] Behaviours()
		{
			return Live().SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
		}

		/// <summary>
		/// Runs one frame of that many seconds (scaled by Time.timeScale).
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
			{
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
			{
				behaviour.Call("Update");
			}
			RunTimers();
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
			{
				behaviour.Call("LateUpdate");
			}
			foreach (Component component in Live().SelectMany(go => go.components))
			{
				if (component is NavMeshAgent agent)
				{
					agent.Move(Time.deltaTime);
				}
				else if (component is Rigidbody body)
				{
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			foreach (GameObject go in destroying.ToArray())
			{
				Remove(go);
			}
			destroying.Clear();
			Input.down.Clear();
			Input.up.Clear();
		}

		/// <summary>
		/// The Invokes and coroutine waits that are due, in time order. An Invoke still fires on an
		/// inactive object; a coroutine stops with it. Frame times add up with float rounding, so a
		/// call due within a ten-thousandth of a second is due now.
		/// </summary>
		static void RunTimers()
		{
			while (true)
			{
				Timer timer = timers.Where(t => t.due <= Time.time + 0.0001f && t.frame < frame).OrderBy(t => t.due).FirstOrDefault();
				if (timer == null)
				{
					return;
				}
				if (timer.repeatRate > 0)
				{
					timer.due += timer.repeatRate;
				}
				else
				{
					timers.Remove(timer);
				}
				if (timer.routine == null)
				{
					timer.owner.Call(timer.method);
				}
				else if (timer.owner.gameObject.activeInHierarchy)
				{
					timer.owner.StartCoroutine(timer.routine);
				}
			}
		}

		internal static void Remove(GameObject go)
		{
			go.destroyed = true;
			scene.Remove(go);
			timers.RemoveAll(timer => ReferenceEquals(timer.owner.gameObject, go));
			foreach (Transform child in go.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}

		/// <summary>
		/// The key is seen by Input.GetKeyDown for one frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			Input.down.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			Input.up.Add(key);
		}
	}
}
