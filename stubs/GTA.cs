// Stand-in for the game's .NET script host API (namespace GTA), written from what
// src/world_vehicle_tuning_1.cs calls. It is not the game: a plain world of vehicles and peds in
// memory, which the host's part (example/ and tests/) sets up, and whose script it drives.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GTA.Math;

namespace GTA
{
	/// <summary>
	/// Base of a script that the host loads; the host's part raises its events.
	/// </summary>
	public abstract class Script
	{
		/// <summary>
		/// Raised once every game tick.
		/// </summary>
		public event EventHandler Tick;
		/// <summary>
		/// Raised when a key goes down while the game has focus.
		/// </summary>
		public event KeyEventHandler KeyDown;
		/// <summary>
		/// Raised when a key is released while the game has focus.
		/// </summary>
		public event KeyEventHandler KeyUp;

		/// <summary>
		/// Runs one game tick of this script.
		/// </summary>
		public void RaiseTick()
		{
			Tick?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Presses a key and releases it.
		/// </summary>
		public void PressKey(Keys key)
		{
			KeyDown?.Invoke(this, new KeyEventArgs(key));
			KeyUp?.Invoke(this, new KeyEventArgs(key));
		}

		/// <summary>
		/// Pauses the script while the game runs on for the given milliseconds.
		/// </summary>
		public static void Wait(int ms)
		{
			Thread.Sleep(ms);
		}
	}

	/// <summary>
	/// The running game.
	/// </summary>
	public static class Game
	{
		/// <summary>
		/// The player.
		/// </summary>
		public static Player Player { get; } = new Player();
	}

	/// <summary>
	/// The player, who walks or drives as its character.
	/// </summary>
	public class Player
	{
		/// <summary>
		/// The player's ped.
		/// </summary>
		public Ped Character { get; set; } = new Ped();
	}

	/// <summary>
	/// The game's notices on screen.
	/// </summary>
	public static class UI
	{
		/// <summary>
		/// Every notice shown so far, oldest first.
		/// </summary>
		public static List<string> Notifications { get; } = new List<string>();

		/// <summary>
		/// Shows a notice.
		/// </summary>
		public static void Notify(string message)
		{
			Notifications.Add(message);
		}
	}

	/// <summary>
	/// The vehicles in the game world, on flat ground at height 0.
	/// </summary>
	public static class World
	{
		/// <summary>
		/// Every vehicle in the world; the host's part adds and removes them.
		/// </summary>
		public static List<Vehicle> Vehicles { get; } = new List<Vehicle>();

		/// <summary>
		/// The vehicles at most the radius away from the ped.
		/// </summary>
		public static Vehicle[] GetNearbyVehicles(Ped ped, float radius)
		{
			return Vehicles.FindAll(v => {
				float dx = v.Position.X - ped.Position.X, dy = v.Position.Y - ped.Position.Y, dz = v.Position.Z - ped.Position.Z;
				return dx * dx + dy * dy + dz * dz <= radius * radius;
			}).ToArray();
		}
	}

	/// <summary>
	/// A thing in the world: a vehicle or a ped.
	/// </summary>
	public abstract class Entity
	{
		/// <summary>
		/// Where it stands.
		/// </summary>
		public Vector3 Position { get; set; }
		/// <summary>
		/// True once a script has handed it back to the game.
		/// </summary>
		public bool IsNoLongerNeeded { get; private set; }

		/// <summary>
		/// Hands it back to the game, which may remove it once it is out of use.
		/// </summary>
		public void MarkAsNoLongerNeeded()
		{
			IsNoLongerNeeded = true;
		}
	}

	/// <summary>
	/// A person in the world.
	/// </summary>
	public class Ped : Entity
	{
		/// <summary>
		/// The seat it sits on in CurrentVehicle.
		/// </summary>
		int seat;

		/// <summary>
		/// A ped on foot, with no task.
		/// </summary>
		public Ped()
		{
			Task = new PedTasks(this);
		}

		/// <summary>
		/// The vehicle it sits in, or null on foot.
		/// </summary>
		public Vehicle CurrentVehicle { get; private set; }
		/// <summary>
		/// What it is told to do.
		/// </summary>
		public PedTasks Task { get; }
		/// <summary>
		/// The vehicle its driving task wanders in; null with none.
		/// </summary>
		public Vehicle WanderVehicle { get; internal set; }
		/// <summary>
		/// The cruise speed of its driving task; 0 with none.
		/// </summary>
		public float CruiseSpeed { get; internal set; }
		/// <summary>
		/// The cap on the cruise speed of its driving task; 0 with none.
		/// </summary>
		public float MaxCruiseSpeed { get; internal set; }

		/// <summary>
		/// Puts it on a seat of the vehicle, out of the one it sat in.
		/// </summary>
		internal void WarpInto(Vehicle vehicle, int seat)
		{
			LeaveVehicle();
			vehicle.Seats[seat] = this;
			CurrentVehicle = vehicle;
			this.seat = seat;
		}

		/// <summary>
		/// Takes it out of its seat.
		/// </summary>
		internal void LeaveVehicle()
		{
			if (CurrentVehicle != null) {
				CurrentVehicle.Seats.Remove(seat);
				CurrentVehicle = null;
			}
		}
	}

	/// <summary>
	/// The tasks of one ped.
	/// </summary>
	public class PedTasks
	{
		/// <summary>
		/// The ped told.
		/// </summary>
		readonly Ped ped;

		/// <summary>
		/// The tasks of the ped.
		/// </summary>
		internal PedTasks(Ped ped)
		{
			this.ped = ped;
		}

		/// <summary>
		/// Drops every task at once, and takes the ped out of its seat.
		/// </summary>
		public void ClearAllImmediately()
		{
			ped.WanderVehicle = null;
			ped.CruiseSpeed = 0.0f;
			ped.MaxCruiseSpeed = 0.0f;
			ped.LeaveVehicle();
		}
	}

	/// <summary>
	/// A vehicle model: what every car of it shares.
	/// </summary>
	public class Model
	{
		/// <summary>
		/// Every model made, by hash.
		/// </summary>
		static readonly Dictionary<int, Model> models = new Dictionary<int, Model>();

		/// <summary>
		/// A model, known from now on by the hash of its name.
		/// </summary>
		public Model(string displayName, int vehicleClass, float estimatedMaxSpeed)
		{
			DisplayName = displayName;
			VehicleClass = vehicleClass;
			EstimatedMaxSpeed = estimatedMaxSpeed;
			Hash = displayName.GetHashCode();
			models[Hash] = this;
		}

		/// <summary>
		/// The number the game knows the model by.
		/// </summary>
		public int Hash { get; }
		/// <summary>
		/// The name shown for cars of this model.
		/// </summary>
		public string DisplayName { get; }
		/// <summary>
		/// The game's vehicle class number.
		/// </summary>
		public int VehicleClass { get; }
		/// <summary>
		/// The top speed the game estimates for the model.
		/// </summary>
		public float EstimatedMaxSpeed { get; }
		/// <summary>
		/// How many options each part has; a part left out has none.
		/// </summary>
		public Dictionary<VehicleMod, int> ModCounts { get; } = new Dictionary<VehicleMod, int>();

		/// <summary>
		/// The model with the hash.
		/// </summary>
		internal static Model FromHash(int hash)
		{
			return models[hash];
		}
	}

	/// <summary>
	/// A car in the world.
	/// </summary>
	public class Vehicle : Entity
	{
		/// <summary>
		/// The handle given last.
		/// </summary>
		static int lastHandle = 0;
		/// <summary>
		/// The option fitted to each part; a part left out is stock.
		/// </summary>
		readonly Dictionary<VehicleMod, int> mods = new Dictionary<VehicleMod, int>();
		/// <summary>
		/// The on/off parts that are on.
		/// </summary>
		readonly HashSet<VehicleToggleMod> toggleMods = new HashSet<VehicleToggleMod>();
		/// <summary>
		/// Who sits on which seat; -1 is the driver's seat.
		/// </summary>
		internal readonly Dictionary<int, Ped> Seats = new Dictionary<int, Ped>();
		/// <summary>
		/// The mod kit set by SET_VEHICLE_MOD_KIT; parts can be fitted only with kit 0.
		/// </summary>
		internal int ModKit = -1;

		/// <summary>
		/// A car of the model, standing at the position with a plate of its own.
		/// </summary>
		public Vehicle(Model model, Vector3 position)
		{
			Handle = ++lastHandle;
			Model = model;
			Position = position;
			NumberPlate = Handle.ToString("D8");
			MaxSpeed = model.EstimatedMaxSpeed;
		}

		/// <summary>
		/// The number the game knows the car by.
		/// </summary>
		public int Handle { get; }
		/// <summary>
		/// The car's model.
		/// </summary>
		public Model Model { get; }
		/// <summary>
		/// The model's name.
		/// </summary>
		public string DisplayName => Model.DisplayName;
		/// <summary>
		/// The text on its number plate.
		/// </summary>
		public string NumberPlate { get; set; }
		/// <summary>
		/// Which way it points.
		/// </summary>
		public Vector3 Rotation { get; set; }
		/// <summary>
		/// How fast it drives.
		/// </summary>
		public float Speed { get; set; }
		/// <summary>
		/// Whether its engine runs.
		/// </summary>
		public bool EngineRunning { get; set; }
		/// <summary>
		/// How dirty it is; 0 is clean.
		/// </summary>
		public float DirtLevel { get; set; }
		/// <summary>
		/// Whether it shows damage.
		/// </summary>
		public bool IsDamaged { get; set; }
		/// <summary>
		/// The tint of its windows.
		/// </summary>
		public VehicleWindowTint WindowTint { get; set; }
		/// <summary>
		/// The kind of wheels it takes.
		/// </summary>
		public VehicleWheelType WheelType { get; set; }
		/// <summary>
		/// The body colour.
		/// </summary>
		public VehicleColor PrimaryColor { get; set; }
		/// <summary>
		/// The colour of the rims.
		/// </summary>
		public VehicleColor RimColor { get; set; }
		/// <summary>
		/// The pearl sheen over the body colour.
		/// </summary>
		public VehicleColor PearlescentColor { get; set; }
		/// <summary>
		/// Whether one who gets in must hotwire it.
		/// </summary>
		public bool NeedsToBeHotwired { get; set; }
		/// <summary>
		/// The lock state that SET_VEHICLE_DOORS_LOCKED sets; 0 is unlocked.
		/// </summary>
		public int DoorsLocked { get; set; }
		/// <summary>
		/// What the engine's power is multiplied by.
		/// </summary>
		public float EnginePowerMultiplier { get; set; } = 1.0f;
		/// <summary>
		/// What the engine's torque is multiplied by.
		/// </summary>
		public float EngineTorqueMultiplier { get; set; } = 1.0f;
		/// <summary>
		/// The speed it can reach at most.
		/// </summary>
		public float MaxSpeed { get; set; }

		/// <summary>
		/// Fits option index to the part, -1 for stock; nothing is fitted before mod kit 0 is set.
		/// </summary>
		public void SetMod(VehicleMod mod, int index, bool variations)
		{
			if (ModKit == 0) {
				mods[mod] = index;
			}
		}

		/// <summary>
		/// The option fitted to the part, -1 for stock.
		/// </summary>
		public int GetMod(VehicleMod mod)
		{
			return mods.TryGetValue(mod, out int index) ? index : -1;
		}

		/// <summary>
		/// Turns an on/off part on or off.
		/// </summary>
		public void ToggleMod(VehicleToggleMod mod, bool on)
		{
			if (on) {
				toggleMods.Add(mod);
			} else {
				toggleMods.Remove(mod);
			}
		}

		/// <summary>
		/// Whether an on/off part is on.
		/// </summary>
		public bool IsToggleModOn(VehicleToggleMod mod)
		{
			return toggleMods.Contains(mod);
		}

		/// <summary>
		/// Takes away all damage.
		/// </summary>
		public void Repair()
		{
			IsDamaged = false;
		}

		/// <summary>
		/// Sets it down on the ground.
		/// </summary>
		public void PlaceOnGround()
		{
			Position = new Vector3(Position.X, Position.Y, 0.0f);
		}

		/// <summary>
		/// Who sits on the seat, or null when it is free.
		/// </summary>
		public Ped GetPedOnSeat(VehicleSeat seat)
		{
			Seats.TryGetValue((int)seat, out Ped ped);
			return ped;
		}
	}

	/// <summary>
	/// The seats of a car.
	/// </summary>
	public enum VehicleSeat
	{
		Driver = -1
	}

	/// <summary>
	/// The tints of a car's windows.
	/// </summary>
	public enum VehicleWindowTint
	{
		None
	}

	/// <summary>
	/// The kinds of wheels.
	/// </summary>
	public enum VehicleWheelType
	{
		HighEnd
	}

	/// <summary>
	/// The parts of a car that take an option index.
	/// </summary>
	public enum VehicleMod
	{
		Spoilers = 0,
		FrontBumper = 1,
		RearBumper = 2,
		SideSkirt = 3,
		Exhaust = 4,
		Frame = 5,
		Grille = 6,
		Hood = 7,
		Fender = 8,
		RightFender = 9,
		Roof = 10,
		Engine = 11,
		Brakes = 12,
		Transmission = 13,
		Suspension = 15,
		Armor = 16,
		FrontWheels = 23,
		BackWheels = 24
	}

	/// <summary>
	/// The parts of a car that are on or off.
	/// </summary>
	public enum VehicleToggleMod
	{
		Turbo,
		XenonHeadlights
	}

	/// <summary>
	/// The colours of a car's paint, numbered in the order the script lists them.
	/// </summary>
	public enum VehicleColor
	{
		PureWhite, Chrome, BrushedAluminium, BrushedBlackSteel, BrushedGold, BrushedSteel,
		MatteBlack, MatteBlue, MatteBrown, MatteDarkBlue, MatteDarkPurple, MatteDarkRed, MatteDesertBrown,
		MatteDesertTan, MatteFoliageGreen, MatteForestGreen, MatteGray, MatteGreen, MatteLightGray,
		MatteMidnightBlue, MatteOliveDrab, MatteOrange, MattePurple, MatteRed, MatteWhite, MatteYellow,
		MetaillicVDarkBlue, MetallicAnthraciteGray, MetallicBeachSand, MetallicBeechwood, MetallicBistonBrown,
		MetallicBlack, MetallicBlackPurple, MetallicBlackRed, MetallicBlackSteel, MetallicBlazeRed,
		MetallicBlue, MetallicBlueSilver, MetallicBrightBlue, MetallicBronze, MetallicCabernetRed,
		MetallicCandyRed, MetallicChampagne, MetallicChocoBrown, MetallicChocoOrange, MetallicClassicGold,
		MetallicCream, MetallicDarkBeechwood, MetallicDarkBlue, MetallicDarkGreen, MetallicDarkIvory,
		MetallicDarkSilver, MetallicDesertRed, MetallicDiamondBlue, MetallicFormulaRed, MetallicFrostWhite,
		MetallicGarnetRed, MetallicGasolineBlueGreen, MetallicGoldenBrown, MetallicGracefulRed,
		MetallicGraphiteBlack, MetallicGreen, MetallicGunMetal, MetallicHarborBlue, MetallicLavaRed,
		MetallicLightBrown, MetallicLime, MetallicMarinerBlue, MetallicMidnightBlue, MetallicMidnightSilver,
		MetallicMossBrown, MetallicNauticalBlue, MetallicOliveGreen, MetallicOrange, MetallicPuebloBeige,
		MetallicPurple, MetallicPurpleBlue, MetallicRaceYellow, MetallicRacingGreen, MetallicRed,
		MetallicSaxonyBlue, MetallicSeaGreen, MetallicSecuricorGreen, MetallicShadowSilver, MetallicSilver,
		MetallicSpinnakerBlue, MetallicSteelGray, MetallicStoneSilver, MetallicStrawBeige,
		MetallicSunBleachedSand, MetallicSunriseOrange, MetallicSurfBlue, MetallicTaxiYellow,
		MetallicTorinoRed, MetallicUltraBlue, MetallicVermillionPink, MetallicWhite, MetallicYellowBird,
		MettalicBlackBlue
	}
}
