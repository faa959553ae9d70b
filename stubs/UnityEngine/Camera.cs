// Stand-in for Unity's orthographic Camera and the script attributes, with only the members that
// the project's scripts call. Not Unity itself.
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		// The first camera of the loaded scene stands for the one tagged MainCamera.
		public static Camera main { get { return Engine.roots.SelectMany(Engine.Tree).Select(t => t.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		// Orthographic and unrotated: orthographicSize is half the view's height in world units.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 eye = transform.position;
			float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
			float halfWidth = orthographicSize * pixelWidth / pixelHeight;
			return new Vector3(rect.x * Screen.width + ((position.x - eye.x) / halfWidth + 1) / 2 * pixelWidth,
				rect.y * Screen.height + ((position.y - eye.y) / orthographicSize + 1) / 2 * pixelHeight,
				position.z - eye.z);
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public class ExecuteInEditMode : Attribute {
	}

	// AddComponent adds the required component first where the object lacks it.
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}
}
