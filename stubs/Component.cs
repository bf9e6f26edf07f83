// Stand-in for the Unity engine: Component, MonoBehaviour (coroutines, Invoke, print) and Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }

		internal Component copy_to(GameObject g)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			if (c is MonoBehaviour s)
				s.awoken = s.started = s.on = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started, on;

		public void StartCoroutine(IEnumerator routine) { engine.start_coroutine(this, routine); }

		public void StartCoroutine(string method)
		{
			try
			{
				StartCoroutine((IEnumerator)engine.invoke(this, engine.method(GetType(), method, false), null));
			}
			catch (System.Exception e)
			{
				engine.log(e);
			}
		}

		public void StopAllCoroutines() { engine.stop_coroutines(this); }

		/// <summary>
		/// Invoke runs as a coroutine here, so StopAllCoroutines also cancels it, unlike Unity,
		/// where only CancelInvoke does.
		/// </summary>
		public void Invoke(string method, float time) { StartCoroutine(invoke_later(method, time)); }

		IEnumerator invoke_later(string method, float time)
		{
			yield return new WaitForSeconds(time);
			engine.call(this, method);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Transform : Component
	{
		internal Transform parent_t;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// position is stored on each Transform alone and does not follow the parent, unlike Unity,
		/// where a child's world position moves with its parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parent_t; }
			set
			{
				attach(value);
				engine.refresh(gameObject);
			}
		}

		public Transform root { get { return parent_t is null ? this : parent_t.root; } }

		internal void attach(Transform value)
		{
			if (parent_t is object)
				parent_t.children.Remove(this);
			parent_t = value;
			if (value is object)
				value.children.Add(this);
		}

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute { }
}
