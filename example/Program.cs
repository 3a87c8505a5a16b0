/*
 * Builds a part holding an active camera and the spinner, starts it in flight, then reads
 * arguments in order: a number runs that many updates and prints the mount's rotation,
 * "name=value" sets an axis, and any other word holds a key.
 */
using UnityEngine;

var mount = new Transform();
var spinner = new HullCamPanner.Cameraballspinner { vessel = new() };
spinner.part = new Part
{
	Modules = { new MuMechModuleHullCamera { camActive = true, cameraFoV = 60 }, spinner },
	model = { ["Mount"] = mount },
};
HighLogic.LoadedSceneIsFlight = true;
TimeWarp.deltaTime = 0.02f;
spinner.OnStart(PartModule.StartState.Flying);

foreach (var arg in args)
	if (int.TryParse(arg, out var frames))
	{
		for (var i = 0; i < frames; i++)
			spinner.OnUpdate();
		Console.WriteLine(mount.localRotation);
		// Inputs last only for the batch of frames that follows them.
		Input.held.Clear();
	}
	else if (arg.Split('=') is [var name, var value])
		Input.held[name] = float.Parse(value);
	else
		Input.held[arg] = 1;
