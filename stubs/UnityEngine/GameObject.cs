// Stand-in for the Unity engine: a scene object and the scene that holds it. Components are added
// and woken as the engine does; the host delivers the engine's calls with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>Every object of the loaded level, in the order they were made.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			scene.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		/// <summary>Shows or hides the object; its scripts, and those below it, are enabled or disabled.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Propagate(!was);
		}

		void Propagate(bool enabling)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				if (enabling)
					script.Wake();
				else
					script.Call("OnDisable", null);
			}
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
					child.gameObject.Propagate(enabling);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component by its class name, from the engine or the game.</summary>
		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className))
				.First(t => t != null && typeof(Component).IsAssignableFrom(t));
			return AddComponent(type);
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (components.All(c => !required.type.IsInstanceOfType(c)))
					AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null && activeInHierarchy)
				script.Wake();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<T> ComponentsInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return Enumerable.Empty<T>();
			return components.OfType<T>().Concat(transform.Cast<Transform>().SelectMany(c => c.gameObject.ComponentsInChildren<T>()));
		}

		/// <summary>
		/// Calls the named method on every script of this object, private ones too, with value when
		/// the method takes an argument. An inactive or destroyed object gets no messages.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (destroyed || !activeInHierarchy)
				return;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName, value);
		}

		internal void Wake()
		{
			if (activeInHierarchy)
				Propagate(true);
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => c != transform))
				copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform)
				child.gameObject.Copy().transform.SetParent(copy.transform);
			return copy;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform)
				child.gameObject.DestroyNow();
			if (activeInHierarchy)
				Propagate(false);
			foreach (Component component in components)
				component.destroyed = true;
			transform.SetParent(null);
			scene.Remove(this);
			base.DestroyNow();
		}
	}
}
