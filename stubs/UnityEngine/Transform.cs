// Stand-in for the Unity engine's Transform and Vector3: only the rotation, added up in degrees.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class Transform : Component
	{
		public Vector3 eulerAngles;

		// Turns by those degrees around each axis; the angles stay within a turn, as the engine's do
		public void Rotate(Vector3 eulers)
		{
			eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
		}
	}
}
