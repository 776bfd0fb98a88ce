// Stand-in for the game's .NET script host API (namespace GTA.Native), written from what
// src/world_vehicle_tuning_1.cs calls: the game's natives that it uses, done on the stand-in's
// world of stubs/GTA.cs.
using System;

namespace GTA.Native
{
	/// <summary>
	/// The game's natives that the script calls.
	/// </summary>
	public enum Hash : ulong
	{
		GET_VEHICLE_CLASS,
		GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED,
		GET_NUM_VEHICLE_MODS,
		SET_VEHICLE_MOD_KIT,
		GET_RANDOM_INT_IN_RANGE,
		IS_VEHICLE_SEAT_FREE,
		SET_VEHICLE_DOORS_LOCKED,
		TASK_VEHICLE_DRIVE_WANDER,
		TASK_WARP_PED_INTO_VEHICLE,
		SET_DRIVE_TASK_CRUISE_SPEED,
		SET_DRIVE_TASK_MAX_CRUISE_SPEED
	}

	/// <summary>
	/// Calls into the game.
	/// </summary>
	public static class Function
	{
		/// <summary>
		/// The game's random numbers.
		/// </summary>
		static readonly Random random = new Random();

		/// <summary>
		/// Calls a native that gives nothing back.
		/// </summary>
		public static void Call(Hash hash, params object[] arguments)
		{
			Invoke(hash, arguments);
		}

		/// <summary>
		/// Calls a native and gives back its result.
		/// </summary>
		public static T Call<T>(Hash hash, params object[] arguments)
		{
			return (T)Invoke(hash, arguments);
		}

		/// <summary>
		/// Does what the native does; a vehicle may come as itself or as its handle.
		/// </summary>
		static object Invoke(Hash hash, object[] a)
		{
			switch (hash) {
			case Hash.GET_VEHICLE_CLASS:
				return VehicleOf(a[0]).Model.VehicleClass;
			case Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED:
				return Model.FromHash((int)a[0]).EstimatedMaxSpeed;
			case Hash.GET_NUM_VEHICLE_MODS:
				VehicleOf(a[0]).Model.ModCounts.TryGetValue((VehicleMod)(int)a[1], out int count);
				return count;
			case Hash.SET_VEHICLE_MOD_KIT:
				VehicleOf(a[0]).ModKit = (int)a[1];
				return null;
			case Hash.GET_RANDOM_INT_IN_RANGE:
				// The upper bound is left out; where it is not above the lower one, the lower one comes.
				return random.Next((int)a[0], System.Math.Max((int)a[0], (int)a[1]));
			case Hash.IS_VEHICLE_SEAT_FREE:
				return !VehicleOf(a[0]).Seats.ContainsKey((int)a[1]);
			case Hash.SET_VEHICLE_DOORS_LOCKED:
				VehicleOf(a[0]).DoorsLocked = (int)a[1];
				return null;
			case Hash.TASK_VEHICLE_DRIVE_WANDER:
				((Ped)a[0]).WanderVehicle = a[1] as Vehicle;
				((Ped)a[0]).CruiseSpeed = (float)a[2];
				return null;
			case Hash.TASK_WARP_PED_INTO_VEHICLE:
				((Ped)a[0]).WarpInto(VehicleOf(a[1]), (int)a[2]);
				return null;
			case Hash.SET_DRIVE_TASK_CRUISE_SPEED:
				((Ped)a[0]).CruiseSpeed = (float)a[1];
				return null;
			case Hash.SET_DRIVE_TASK_MAX_CRUISE_SPEED:
				((Ped)a[0]).MaxCruiseSpeed = (float)a[1];
				return null;
			default:
				throw new NotSupportedException(hash.ToString());
			}
		}

		/// <summary>
		/// The vehicle that an argument names, by itself or by its handle.
		/// </summary>
		static Vehicle VehicleOf(object argument)
		{
			return argument as Vehicle ?? World.Vehicles.Find(v => v.Handle == (int)argument);
		}
	}
}
