using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

/// <summary>
/// Does the script host's part on the stand-in of stubs/: sets up the player and some traffic,
/// loads world_vehicle_tuning_1, releases Y once and runs 300 ticks, bringing a car into the ring
/// now and then; then prints each notice and what the script left on each car.
/// </summary>
class Program
{
	/// <summary>
	/// The cars of the world, with the driver each came with (null for none).
	/// </summary>
	static readonly List<KeyValuePair<Vehicle, Ped>> cars = new List<KeyValuePair<Vehicle, Ped>>();

	/// <summary>
	/// Runs the script in a small world and prints what it did.
	/// </summary>
	static void Main()
	{
		// A car closer than 80 units and a helicopter, which the class filter refuses, stand there
		// from the start.
		Arrive("Blista", 0, 40.0f, 50.0f, true);
		Arrive("Buzzard", 15, 60.0f, 100.0f, true);
		// The cars that come into the ring 80 to 120 units away, by tick.
		var traffic = new Dictionary<int, Action> {
			{ 81, () => Arrive("Sultan", 4, 45.0f, 100.0f, true) },
			{ 162, () => Arrive("Adder", 7, 55.0f, -110.0f, false) },
			{ 243, () => Arrive("Sadler", 11, 38.0f, 90.0f, true) }
		};

		var script = new world_vehicle_tuning_1();
		script.PressKey(Keys.Y);
		for (int tick = 1; tick <= 300; tick++) {
			if (traffic.ContainsKey(tick)) {
				traffic[tick]();
			}
			script.RaiseTick();
		}

		foreach (string notice in UI.Notifications) {
			Console.WriteLine("notice: " + notice);
		}
		foreach (var car in cars) {
			Vehicle veh = car.Key;
			Console.WriteLine("{0}: plate {1}; body {2}, rim {3}, pearl {4}", veh.DisplayName, veh.NumberPlate, veh.PrimaryColor, veh.RimColor, veh.PearlescentColor);
			Console.WriteLine("  parts {0}; wheels {1}/{2}; xenon {3}, turbo {4}", string.Join(" ", Enum.GetValues(typeof(VehicleMod)).Cast<VehicleMod>().Where(m => m < VehicleMod.FrontWheels).Select(veh.GetMod)), veh.GetMod(VehicleMod.FrontWheels), veh.GetMod(VehicleMod.BackWheels), veh.IsToggleModOn(VehicleToggleMod.XenonHeadlights), veh.IsToggleModOn(VehicleToggleMod.Turbo));
			Console.WriteLine("  power {0}, torque {1}, top speed {2}", veh.EnginePowerMultiplier, veh.EngineTorqueMultiplier, veh.MaxSpeed);
			if (car.Value != null) {
				Console.WriteLine("  driver {0}, cruise speed {1}, cap {2}", veh.GetPedOnSeat(VehicleSeat.Driver) == car.Value ? "in the driver's seat" : "out of the seat", car.Value.CruiseSpeed, car.Value.MaxCruiseSpeed);
			}
		}
	}

	/// <summary>
	/// Puts a car of a new model, with five options for every part, x units east of the player,
	/// with or without a driver.
	/// </summary>
	static void Arrive(string name, int vehicleClass, float estimatedMaxSpeed, float x, bool withDriver)
	{
		var model = new Model(name, vehicleClass, estimatedMaxSpeed);
		foreach (VehicleMod mod in Enum.GetValues(typeof(VehicleMod))) {
			model.ModCounts[mod] = 5;
		}
		var veh = new Vehicle(model, new Vector3(x, 0.0f, 0.0f));
		Ped driver = null;
		if (withDriver) {
			driver = new Ped();
			Function.Call(Hash.TASK_WARP_PED_INTO_VEHICLE, driver, veh, (int)VehicleSeat.Driver);
		}
		World.Vehicles.Add(veh);
		cars.Add(new KeyValuePair<Vehicle, Ped>(veh, driver));
	}
}
