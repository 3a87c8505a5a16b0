using System.Linq;
using UnityEngine;

namespace HullCamPanner
{
	class Cameraballspinner : PartModule
	{
		// Persistent variables (set these in the .cfg file)
		[KSPField]
		public string cameraMountTransformName = "Mount";

		// The speed at which to rotate the camera
		[KSPField]
		public float rotationSpeed = 1.0f;

		private Transform rotorParent;
		// Store the initial angle the camera ball is mounted at.
		private Quaternion initialBallAngle;

		public override void OnStart(StartState state)
		{

			// Find the transform
			this.rotorParent = part.FindModelTransform(this.cameraMountTransformName);
			// Saved once at start as the target for the reset key.
			this.initialBallAngle = rotorParent.transform.localRotation;

		}

		public override void OnUpdate()
		{
			if(!HighLogic.LoadedSceneIsFlight)
				return;

			if(vessel == null)
				return;

			MuMechModuleHullCamera m = part.Modules.OfType<MuMechModuleHullCamera>().FirstOrDefault();

			// Only valid when a MuMechModuleHullCamera sits on the same part.
			float frameSpeed = this.rotationSpeed * m.cameraFoV;

			// Taken before any input is applied, so the smoothing below measures the whole frame's
			// requested change against it.
			var startRotation = rotorParent.transform.localRotation;

			// Check if the right or left keys are pressed. If so, rotate "around" the Z
			// axis
			if (Input.GetKey(GameSettings.CAMERA_ORBIT_RIGHT.primary) || GameSettings.AXIS_CAMERA_HDG.GetAxis() == 1)
			{
				if(m.camActive)
					rotorParent.transform.RotateAround(part.transform.forward, -1.0f);
			}

			if (Input.GetKey(GameSettings.CAMERA_ORBIT_LEFT.primary) || GameSettings.AXIS_CAMERA_HDG.GetAxis() == -1)
			{
				if(m.camActive)
					rotorParent.transform.RotateAround(part.transform.forward, 1.0f);
			}

			// Same thing but for the second axis.
			if (Input.GetKey(GameSettings.CAMERA_ORBIT_UP.primary) || GameSettings.AXIS_CAMERA_PITCH.GetAxis() == -1)
			{
				if(m.camActive)
					rotorParent.transform.Rotate(Vector3.right * Mathf.Rad2Deg);
			}

			if (Input.GetKey(GameSettings.CAMERA_ORBIT_DOWN.primary) || GameSettings.AXIS_CAMERA_PITCH.GetAxis() == 1)
			{
				if(m.camActive)				
					rotorParent.transform.Rotate(Vector3.left * Mathf.Rad2Deg);
			}

			// If the right-mouse button is pressed, control the camera with the mouse
			if (Input.GetMouseButton(1) && m.camActive)
			{
				rotorParent.transform.RotateAround(part.transform.forward, -Input.GetAxis("Mouse X"));
				rotorParent.transform.Rotate(Vector3.right * Input.GetAxis("Mouse Y") * Mathf.Rad2Deg);
			}

			// If the "R" key is pressed, move the camera back to the default forward position (Think,
			// "R" for "Recenter").
			if (Input.GetKey(GameSettings.CAMERA_RESET.primary) && m.camActive) {
				// The reset also goes through the rate clamp below, so the ball swings back
				// gradually instead of snapping.
				rotorParent.transform.localRotation = this.initialBallAngle;
			}

			// Finally, smoothly transition between the two positions.
			rotorParent.transform.localRotation = Quaternion.RotateTowards(startRotation, rotorParent.transform.localRotation, frameSpeed * TimeWarp.deltaTime);

		}
	}
}
