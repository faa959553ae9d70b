// Stand-in for the NGUI library's widgets, events and NGUITools, with only the members that the
// project's scripts call. Not NGUI itself: nothing is drawn, the hosting program reads the values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public struct AnchorPoint {
		public Transform target;
		public int absolute;
	}

	public int width = 100;
	public int height = 100;
	public AnchorPoint leftAnchor;
	public AnchorPoint rightAnchor;

	public void SetDimensions(int w, int h) {
		width = w;
		height = h;
	}
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UIInput : MonoBehaviour {
	public string value = "";
}

public class UIButton : MonoBehaviour {
}

public class UIPanel : MonoBehaviour {
	public float width;
	public float height;
}

public class UIScrollView : MonoBehaviour {
	Vector3 start;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	void Awake() {
		start = transform.localPosition;
	}

	// Brings the content back to where the scene placed it.
	public void ResetPosition() {
		transform.localPosition = start;
	}
}

// Lays its children out one under another, cellHeight apart.
public class UIGrid : MonoBehaviour {
	public float cellWidth = 200;
	public float cellHeight = 200;

	public void Reposition() {
		int row = 0;
		foreach (Transform child in transform) child.localPosition = new Vector3(0, -cellHeight * row++, 0);
	}
}

public class UIProgressBar : MonoBehaviour {
	// The bar whose onChange is being called.
	public static UIProgressBar current;
	public Action onChange;
	float mValue;

	public float value {
		get { return mValue; }
		set {
			mValue = Mathf.Clamp01(value);
			UIProgressBar previous = current;
			current = this;
			if (onChange != null) onChange();
			current = previous;
		}
	}
}

// Hands an object's OnPress and OnClick messages on to the delegates registered here.
public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() {
		if (onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed) {
		if (onPress != null) onPress(gameObject, isPressed);
	}

	public static UIEventListener Get(GameObject go) {
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public static class NGUITools {
	// Copies the prefab's whole hierarchy under parent, each component with its fields, points
	// references into the prefab at the copy's own objects, then wakes the copy's scripts.
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		Dictionary<object, object> copies = new Dictionary<object, object>();
		GameObject copy = Copy(prefab, copies);
		copy.transform.parent = parent.transform;
		foreach (Component component in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
			for (Type type = component.GetType(); type != typeof(object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(component);
					if (value != null && copies.ContainsKey(value)) field.SetValue(component, copies[value]);
				}
		foreach (MonoBehaviour script in copy.GetComponentsInChildren<MonoBehaviour>()) Engine.Call(script, "Awake");
		return copy;
	}

	static GameObject Copy(GameObject original, Dictionary<object, object> copies) {
		GameObject copy = new GameObject(original.name);
		copies[original] = copy;
		copies[original.transform] = copy.transform;
		copy.transform.localPosition = original.transform.localPosition;
		foreach (Component component in original.components.Where(c => !(c is Transform))) {
			Component clone = component.Clone();
			copy.components.Add(clone);
			copies[component] = clone;
		}
		foreach (Transform child in original.transform) Copy(child.gameObject, copies).transform.parent = copy.transform;
		return copy;
	}
}
