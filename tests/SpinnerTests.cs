/*
 * Drive the spinner frame by frame at 0.02 s with chosen inputs held, and measure how far the
 * mount turned.
 */
using UnityEngine;
using Xunit;

public class SpinnerTests
{
	readonly Transform mount = new() { localRotation = Quaternion.CreateFromYawPitchRoll(1, 0, 0) };
	readonly MuMechModuleHullCamera camera = new() { camActive = true, cameraFoV = 60 };
	readonly HullCamPanner.Cameraballspinner spinner = new();

	public SpinnerTests()
	{
		spinner.part = new Part { Modules = { camera, spinner }, model = { ["Mount"] = mount } };
		spinner.vessel = new();
		HighLogic.LoadedSceneIsFlight = true;
		TimeWarp.deltaTime = 0.02f;
		spinner.OnStart(PartModule.StartState.Flying);
	}

	float Turn(int frames, params string[] held)
	{
		var before = mount.localRotation;
		// Replaces the whole dictionary, so keys from an earlier call stop being held.
		Input.held = held.ToDictionary(name => name, name => 1f);
		for (var i = 0; i < frames; i++)
			spinner.OnUpdate();
		// The absolute dot treats q and -q as the same rotation.
		return MathF.Acos(MathF.Min(MathF.Abs(Quaternion.Dot(before, mount.localRotation)), 1)) * 2 * Mathf.Rad2Deg;
	}

	[Fact]
	public void AimTurnsTheBallAtTheRateWhileTheCameraIsActiveInFlight()
	{
		// Ten frames of 0.02 s is 0.2 s, so 12 degrees means 60 degrees a second.
		Assert.Equal(12, Turn(10, "right"), 1);
		Assert.Equal(12, Turn(10, "mouse 1", "Mouse Y"), 1);
		// The mouse axis turns nothing unless mouse button 1 is held.
		Assert.Equal(0, Turn(10, "Mouse Y"), 1);
		camera.camActive = false;
		Assert.Equal(0, Turn(10, "right"), 1);
		camera.camActive = true;
		HighLogic.LoadedSceneIsFlight = false;
		Assert.Equal(0, Turn(10, "right"), 1);
	}

	[Fact]
	public void RecenterSwingsTheBallBackToItsStartAngleAtTheRate()
	{
		var start = mount.localRotation;
		Turn(50, "left");
		// Fifty frames of left at 1.2 degrees each is 60 degrees away; recentering then gives back
		// 12 degrees in 10 frames and the last 48 degrees in 40.
		Assert.Equal(12, Turn(10, "backspace"), 1);
		Turn(40, "backspace");
		// Exact equality holds because RotateTowards returns the target itself once the step
		// covers the rest of the angle.
		Assert.Equal(start, mount.localRotation);
	}
}
