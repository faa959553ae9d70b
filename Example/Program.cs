using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Calls the iOS bridge's method of that name with the arguments given (the overload by their
/// number), or runs a frame of UIViewport between two corners and prints its camera.
/// </summary>
public static class Example {

	public static void Main(string[] args) {
		if (args.Length == 5 && args[0] == "viewport") {
			float[] corners = args.Skip(1).Select(arg => float.Parse(arg, CultureInfo.InvariantCulture)).ToArray();
			Camera camera = Viewport(corners[0], corners[1], corners[2], corners[3]);
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "rect x {0} y {1} width {2} height {3}, orthographicSize {4}",
				camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height, camera.orthographicSize));
			return;
		}
		MethodInfo method = typeof(iOS).GetMethods(BindingFlags.Public | BindingFlags.Static)
			.FirstOrDefault(m => args.Length > 0 && m.Name == args[0] && m.GetParameters().Length == args.Length - 1);
		if (method == null) {
			Console.WriteLine("usage: METHOD ARGS... (a public method of iOS), or viewport TLX TLY BRX BRY");
			Environment.Exit(1);
		}
		method.Invoke(null, args.Skip(1).ToArray());
	}

	// topLeft and bottomRight at those world points before the main camera, and a frame of
	// UIViewport on a second camera, which it returns.
	public static Camera Viewport(float topLeftX, float topLeftY, float bottomRightX, float bottomRightY) {
		Engine.scenes = new Action[] { () => {
			new GameObject("Main Camera").AddComponent<Camera>();
			UIViewport viewport = new GameObject("Viewport Camera").AddComponent<UIViewport>();
			viewport.topLeft = new GameObject("Top Left").transform;
			viewport.topLeft.localPosition = new Vector3(topLeftX, topLeftY, 0);
			viewport.bottomRight = new GameObject("Bottom Right").transform;
			viewport.bottomRight.localPosition = new Vector3(bottomRightX, bottomRightY, 0);
		} };
		Engine.Load(0);
		Engine.Frame();
		return GameObject.Find("Viewport Camera").GetComponent<Camera>();
	}
}
