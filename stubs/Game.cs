// Stand-in for the Unity engine, the game's part API and the hull camera module; System.Numerics does the maths.
global using Quaternion = System.Numerics.Quaternion;
global using Vector3 = System.Numerics.Vector3;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		extension(Vector3)
		{
			public static Vector3 right => Vector3.UnitX;
			public static Vector3 left => -Vector3.UnitX;
		}

		extension(Quaternion)
		{
			public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
			{
				float angle = MathF.Acos(MathF.Min(MathF.Abs(Quaternion.Dot(from, to)), 1)) * 2 * Rad2Deg;
				return angle > maxDegreesDelta ? Quaternion.Slerp(from, to, maxDegreesDelta / angle) : to;
			}
		}
	}

	public class Transform
	{
		public Quaternion localRotation = Quaternion.Identity;
		public Transform transform => this;
		public Vector3 forward => Vector3.Transform(Vector3.UnitZ, localRotation);

		// About its own axes.
		public void Rotate(Vector3 eulers) => localRotation *= Quaternion.CreateFromYawPitchRoll(eulers.Y / Mathf.Rad2Deg, eulers.X / Mathf.Rad2Deg, eulers.Z / Mathf.Rad2Deg);

		// Radians about a fixed axis.
		public void RotateAround(Vector3 axis, float angle) => localRotation = Quaternion.CreateFromAxisAngle(axis, angle) * localRotation;
	}

	// What the player holds: keys ("up", "mouse 1") and axes ("Mouse X").
	public static class Input
	{
		public static Dictionary<string, float> held = new();
		public static bool GetKey(string name) => GetAxis(name) != 0;
		public static bool GetMouseButton(int button) => GetKey("mouse " + button);
		/// <summary>
		/// A name missing from held reads as 0 here, unlike Unity, whose Input.GetKey and GetAxis
		/// throw for a name they do not know.
		/// </summary>
		public static float GetAxis(string name) => held.GetValueOrDefault(name);
	}
}

public class KSPField : Attribute { }

public class Vessel { }

public class Part
{
	public UnityEngine.Transform transform = new();
	public List<PartModule> Modules = new();
	public Dictionary<string, UnityEngine.Transform> model = new();
	public UnityEngine.Transform FindModelTransform(string name) => model.GetValueOrDefault(name);
}

public class PartModule
{
	public enum StartState { Flying }
	public Part part;
	public Vessel vessel;
	public virtual void OnStart(StartState state) { }
	public virtual void OnUpdate() { }
}

public class MuMechModuleHullCamera : PartModule
{
	public bool camActive;
	public float cameraFoV;
}

public static class HighLogic { public static bool LoadedSceneIsFlight; }

public static class TimeWarp { public static float deltaTime; }

public record KeyBinding(string primary);

public record AxisBinding(string axis)
{
	public float GetAxis() => UnityEngine.Input.GetAxis(axis);
}

public static class GameSettings
{
	public static KeyBinding CAMERA_ORBIT_UP = new("up"), CAMERA_ORBIT_DOWN = new("down"), CAMERA_ORBIT_LEFT = new("left"),
		CAMERA_ORBIT_RIGHT = new("right"), CAMERA_RESET = new("backspace");
	public static AxisBinding AXIS_CAMERA_HDG = new("Camera Heading"), AXIS_CAMERA_PITCH = new("Camera Pitch");
}
