/*
 * Runs Example as a child dotnet process, matching its whole standard output, and in-process
 * through Viewport, checking the camera it returns.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class ExampleTests {

	[Fact]
	public void BridgeCallReachesThePhoneWithItsArguments() {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { typeof(Example).Assembly.Location, "ShowAlertView", "Delete all?", "It can't be undone.", "Yes", "No", "Menu", "OnAnswer" });
		start.RedirectStandardOutput = true;
		Process example = Process.Start(start);
		string output = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		Assert.Equal("alert \"Delete all?\": \"It can't be undone.\" [Yes] [No], the button pressed goes to Menu.OnAnswer\n", output);
	}

	[Fact]
	public void ViewportSetsRectAndSizeFromTwoCorners() {
		// The main camera shows 5 units up and down from 0 on a 640 by 1136 screen.
		Camera camera = Example.Viewport(-2, 1, 2, -1);
		// In the main camera's view, 2·5·640/1136 ≈ 5.63 units wide, x −2 and 2 fall at 0.145 and
		// 0.855 of the width, and y −1 and 1 at 0.4 and 0.6 of the height.
		Assert.Equal(0.145f, camera.rect.x, 3);
		Assert.Equal(0.4f, camera.rect.y, 3);
		Assert.Equal(0.71f, camera.rect.width, 3);
		Assert.Equal(0.2f, camera.rect.height, 3);
		Assert.Equal(0.2f, camera.orthographicSize, 3);
	}
}
