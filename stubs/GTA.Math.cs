// Stand-in for the game's .NET script host API (namespace GTA.Math), written from what
// src/world_vehicle_tuning_1.cs calls: a plain point in the world.
namespace GTA.Math
{
	/// <summary>
	/// A point or a rotation in the world.
	/// </summary>
	public struct Vector3
	{
		/// <summary>
		/// The parts along the three axes.
		/// </summary>
		public float X, Y, Z;

		/// <summary>
		/// The point at x, y, z.
		/// </summary>
		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
