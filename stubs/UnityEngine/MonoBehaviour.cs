// Stand-in for UnityEngine.MonoBehaviour: the base of the game's scripts, with the engine's
// delayed calls (Invoke) and coroutines, which Engine.Step runs when they are due.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>
		/// Calls the method of that name, public or private, passing the value when it takes one.
		/// </summary>
		internal bool Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			object[] arguments = method.GetParameters().Length == 1 ? new[] { value } : null;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return true;
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeatRate = repeatRate, frame = Engine.frame });
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.timers.Exists(timer => ReferenceEquals(timer.owner, this) && timer.method == methodName);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.timers.RemoveAll(timer => ReferenceEquals(timer.owner, this) && timer.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.timers.Add(new Engine.Timer { owner = this, routine = routine, due = Time.time + (wait == null ? 0 : wait.seconds), frame = Engine.frame });
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
