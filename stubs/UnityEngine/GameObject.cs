// Stand-in for Unity's scene objects: GameObject, Component, MonoBehaviour and Transform, with only
// the members that the project's scripts and the Player call. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// A new object is a root of the loaded scene until it is given a parent.
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() {
			return Engine.Tree(transform).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		// Calls the method of that name on every script of this object, with the value where it
		// takes one.
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}

		public static GameObject Find(string name) {
			return Engine.roots.SelectMany(Engine.Tree).Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone() {
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		Transform mParent;
		Vector3 mLocalPosition;

		public Vector3 localPosition {
			get { return mLocalPosition; }
			set {
				if (value.x != mLocalPosition.x || value.y != mLocalPosition.y || value.z != mLocalPosition.z) Engine.moved = true;
				mLocalPosition = value;
			}
		}

		// No rotation or scale is kept, so a world position is the sum of the local ones.
		public Vector3 position {
			get {
				Vector3 p = mParent == null ? new Vector3(0, 0, 0) : mParent.position;
				return new Vector3(p.x + mLocalPosition.x, p.y + mLocalPosition.y, p.z + mLocalPosition.z);
			}
		}

		public Transform parent {
			get { return mParent; }
			set {
				(mParent == null ? Engine.roots : mParent.children).Remove(this);
				mParent = value;
				(value == null ? Engine.roots : value.children).Add(this);
			}
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}
}
