// Stand-in for the Unity engine: the base of everything in a scene. Not the engine itself; it
// holds just what the game's scripts call, so that they run outside Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static readonly List<KeyValuePair<float, Object>> pendingDestroys = new List<KeyValuePair<float, Object>>();

		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>A destroyed object, like a missing one, tests false.</summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static void Destroy(Object obj)
		{
			obj.DestroyNow();
		}

		/// <summary>Destroys the object once t seconds of the game clock have passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (t <= 0f)
				obj.DestroyNow();
			else
				pendingDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		internal static void DestroyDue()
		{
			foreach (KeyValuePair<float, Object> due in pendingDestroys.Where(p => p.Key <= Time.time).ToArray())
			{
				pendingDestroys.Remove(due);
				due.Value.DestroyNow();
			}
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		/// <summary>Copies a GameObject with its components and children, placed at position.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		/// <summary>The components of that type on active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = GameObject.scene.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
			Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return typed;
		}

		/// <summary>Keeps the object's root, with all below it, when a level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}
}
