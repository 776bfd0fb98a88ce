using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

/// <summary>
/// Drives world_vehicle_tuning_1 as the host does, on the stand-in's world. That world is shared
/// state, so it is laid anew for each test, and the tests stand in one class, which xunit runs one
/// at a time.
/// </summary>
public class TuningTests
{
	/// <summary>
	/// The script under test, loaded into an empty world.
	/// </summary>
	readonly world_vehicle_tuning_1 script;

	/// <summary>
	/// Empties the world and loads the script into it, as the host does.
	/// </summary>
	public TuningTests()
	{
		World.Vehicles.Clear();
		UI.Notifications.Clear();
		Game.Player.Character = new Ped();
		script = new world_vehicle_tuning_1();
	}

	/// <summary>
	/// Runs the script for a number of ticks.
	/// </summary>
	void Ticks(int count)
	{
		for (int i = 0; i < count; i++) {
			script.RaiseTick();
		}
	}

	/// <summary>
	/// Brings a car of a new model, with the given number of options for every part, into the
	/// world, the distance east of the player.
	/// </summary>
	static Vehicle Arrive(string name, float estimatedMaxSpeed = 50.0f, float distance = 100.0f, int vehicleClass = 0, int options = 3)
	{
		var model = new Model(name, vehicleClass, estimatedMaxSpeed);
		foreach (VehicleMod mod in Enum.GetValues(typeof(VehicleMod))) {
			model.ModCounts[mod] = options;
		}
		var car = new Vehicle(model, new Vector3(distance, 0.0f, 0.0f));
		World.Vehicles.Add(car);
		return car;
	}

	/// <summary>
	/// Puts a new driver into the car.
	/// </summary>
	static Ped Drive(Vehicle car)
	{
		var driver = new Ped();
		Function.Call(Hash.TASK_WARP_PED_INTO_VEHICLE, driver, car, -1);
		return driver;
	}

	/// <summary>
	/// Whether the script has tuned the car.
	/// </summary>
	static bool Tuned(Vehicle car)
	{
		return car.EnginePowerMultiplier == 30.0f;
	}

	[Fact]
	public void TunesTheCarThatComesIntoTheRingAfterTheWaitAndSendsItsDriverOff()
	{
		Ticks(80);
		Vehicle car = Arrive("Sultan", options: 4);
		Ped driver = Drive(car);
		car.Rotation = new Vector3(0.0f, 0.0f, 90.0f);
		car.Speed = 12.0f;
		car.DirtLevel = 8.0f;
		car.IsDamaged = true;
		car.DoorsLocked = 2;
		car.NeedsToBeHotwired = true;

		Ticks(1);

		Assert.Equal("Sultan", car.NumberPlate);
		foreach (VehicleMod mod in Enum.GetValues(typeof(VehicleMod))) {
			if (mod != VehicleMod.FrontWheels && mod != VehicleMod.BackWheels) {
				Assert.Equal(3, car.GetMod(mod));
			}
		}
		Assert.InRange(car.GetMod(VehicleMod.FrontWheels), 0, 2);
		Assert.Equal(car.GetMod(VehicleMod.FrontWheels), car.GetMod(VehicleMod.BackWheels));
		Assert.True(car.IsToggleModOn(VehicleToggleMod.XenonHeadlights));
		Assert.True(car.IsToggleModOn(VehicleToggleMod.Turbo));
		Assert.Equal(car.PrimaryColor, car.RimColor);
		Assert.Equal(0.0f, car.DirtLevel);
		Assert.False(car.IsDamaged);
		Assert.True(car.EngineRunning);
		Assert.Equal(30.0f, car.EnginePowerMultiplier);
		Assert.Equal(30.0f, car.EngineTorqueMultiplier);
		Assert.Equal(500.0f, car.MaxSpeed);
		Assert.Equal(new Vector3(100.0f, 0.0f, 0.0f), car.Position);
		Assert.Equal(new Vector3(0.0f, 0.0f, 90.0f), car.Rotation);
		Assert.Equal(12.0f, car.Speed);
		// A car with a driver stays locked.
		Assert.Equal(2, car.DoorsLocked);
		Assert.True(car.NeedsToBeHotwired);
		Assert.Same(driver, car.GetPedOnSeat(VehicleSeat.Driver));
		// The player is on foot: the driver wanders in the tuned car, not in the player's.
		Assert.Same(car, driver.WanderVehicle);
		Assert.Equal(6.3f, driver.CruiseSpeed);
		Assert.Equal(7.4f, driver.MaxCruiseSpeed);
		Assert.True(car.IsNoLongerNeeded);
		Assert.True(driver.IsNoLongerNeeded);
	}

	[Fact]
	public void ReleasingYTurnsTheNoticeOfEachTunedCarOnAndOff()
	{
		script.PressKey(Keys.Y);
		Ticks(80);
		Arrive("Sultan");
		Ticks(1);
		Assert.Equal(new[] { "Sultan" }, UI.Notifications);

		script.PressKey(Keys.Y);
		Ticks(80);
		Vehicle second = Arrive("Adder");
		Ticks(1);
		Assert.True(Tuned(second));
		Assert.Equal(new[] { "Sultan" }, UI.Notifications);
	}

	[Fact]
	public void OnlyCarsInTheRingFrom80To120AreTuned()
	{
		Ticks(80);
		// Close cars both before and after the first pick in the scan.
		Vehicle near = Arrive("Blista", 90.0f, 79.0f);
		Vehicle ring = Arrive("Sultan", 30.0f, 81.0f);
		Vehicle nearer = Arrive("Adder", 90.0f, 50.0f);
		Vehicle far = Arrive("Infernus", 90.0f, 121.0f);
		Ticks(1);
		Assert.True(Tuned(ring));
		Assert.False(Tuned(near));
		Assert.False(Tuned(nearer));
		Assert.False(Tuned(far));
	}

	[Theory]
	[InlineData("Bati", 8, false)]
	[InlineData("Sadler", 11, true)]
	[InlineData("Utillitruck", 11, false)]
	[InlineData("Taxi", 17, true)]
	[InlineData("Bus", 17, false)]
	public void TheClassFilterRefusesItsClassesButSadlerAndTaxi(string name, int vehicleClass, bool tuned)
	{
		Ticks(80);
		Vehicle car = Arrive(name, vehicleClass: vehicleClass);
		Ticks(1);
		Assert.Equal(tuned, Tuned(car));
	}

	[Fact]
	public void TheModelWithTheHighestEstimatedTopSpeedWins()
	{
		Ticks(80);
		Vehicle slow = Arrive("Blista", 40.0f);
		Vehicle fastest = Arrive("Adder", 60.0f);
		Vehicle middle = Arrive("Sultan", 50.0f);
		Ticks(1);
		Assert.True(Tuned(fastest));
		Assert.False(Tuned(slow));
		Assert.False(Tuned(middle));
	}

	[Fact]
	public void ACarWhosePlateIsItsNameIsSkipped()
	{
		Ticks(80);
		// Named cars both before and after the first pick in the scan.
		Vehicle named = Arrive("Adder", 90.0f);
		named.NumberPlate = "Adder";
		Vehicle other = Arrive("Sultan", 30.0f);
		Vehicle namedLater = Arrive("Infernus", 90.0f);
		namedLater.NumberPlate = "Infernus";
		Ticks(1);
		Assert.False(Tuned(named));
		Assert.False(Tuned(namedLater));
		Assert.True(Tuned(other));
	}

	[Fact]
	public void AModelPickedDuringTheWaitIsSkippedOnceItEnds()
	{
		Vehicle early = Arrive("Adder", 90.0f);
		Ticks(80);
		Vehicle other = Arrive("Sultan", 30.0f);
		Vehicle sameModel = Arrive("Adder", 90.0f);
		Ticks(1);
		Assert.False(Tuned(early));
		Assert.False(Tuned(sameModel));
		Assert.True(Tuned(other));
	}

	[Fact]
	public void EachTunedCarIsFollowedBy80TicksWithoutTuning()
	{
		Ticks(120);
		Vehicle first = Arrive("Sultan");
		Ticks(1);
		Assert.True(Tuned(first));

		Ticks(79);
		Vehicle tooEarly = Arrive("Adder");
		Ticks(1);
		Assert.False(Tuned(tooEarly));
		Vehicle next = Arrive("Blista");
		Ticks(1);
		Assert.True(Tuned(next));
	}

	[Fact]
	public void ACarWithoutDriverIsUnlockedAndNeedsNoHotwiring()
	{
		Ticks(80);
		Vehicle car = Arrive("Adder");
		car.DoorsLocked = 2;
		car.NeedsToBeHotwired = true;
		Ticks(1);
		Assert.True(Tuned(car));
		Assert.Equal(0, car.DoorsLocked);
		Assert.False(car.NeedsToBeHotwired);
	}

	[Fact]
	public void ACarWithoutModOptionsIsTunedWithoutError()
	{
		Ticks(80);
		Vehicle car = Arrive("Tractor", options: 0);
		Ticks(1);
		Assert.True(Tuned(car));
		Assert.Equal("Tractor", car.NumberPlate);
		Assert.Equal(-1, car.GetMod(VehicleMod.Engine));
	}
}
