/*
 * Periodically picks one vehicle in a ring around the player and upgrades it: highest mod options,
 * random matching body and rim colours, and much higher engine power. On every tick, onTick scans
 * vehicles between 80 and 120 units from the player and filters them by vehicle class, number
 * plate and a six-name history. Among those that pass, it keeps the model with the highest
 * estimated top speed. A tick counter stored in a field allows the upgrade step only after 80
 * early-return ticks. The upgraded vehicle's plate is set to its display name so later scans skip
 * it, and the Y key, read in onKeyUp, toggles a notification showing each upgraded vehicle's name.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public class world_vehicle_tuning_1 : Script
{
	Random random = new Random();
	/// <summary>
	/// Counts ticks since the last upgrade. onTick returns early while it is below 80 and resets it
	/// to 0 only when a vehicle is actually upgraded, so on ticks with no candidate it stays at 80
	/// and the next candidate found is upgraded on that same tick.
	/// </summary>
	int cooldown = 0;
	/// <summary>
	/// laste_1 to laste_6 hold the display names of the six most recent picks, newest in laste_1,
	/// and all start as "_". The scan rejects any vehicle whose display name matches one of them,
	/// so a model cannot be picked again until six later picks have shifted its name out.
	/// </summary>
	String laste_1 = "_";
	String laste_2 = "_";
	String laste_3 = "_";
	String laste_4 = "_";
	String laste_5 = "_";
	String laste_6 = "_";
	/// <summary>
	/// Starts false and is flipped by releasing Y; while true, each upgrade shows the vehicle's
	/// display name as a notification.
	/// </summary>
	bool show_name = false;

	/// <summary>
	/// Wires the three handlers to the script host's tick and keyboard events; all state lives in
	/// this instance's fields, so it persists across ticks.
	/// </summary>
	public world_vehicle_tuning_1()
	{
		Tick += onTick;
		KeyUp += onKeyUp;
		KeyDown += onKeyDown;
	}

	void onKeyDown(object sender, KeyEventArgs e) {
	}

	/// <summary>
	/// Acts on key release, so holding Y toggles show_name once rather than repeatedly; any other
	/// key is ignored.
	/// </summary>
	void onKeyUp(object sender, KeyEventArgs e) {
		if (e.KeyCode == Keys.Y) {
			if (!show_name) {
				show_name = true;
			} else {
				show_name = false;
			}
		}
	}

	/// <summary>
	/// Runs two phases on every tick. The scan below always runs and may write to the name history.
	/// The cooldown gate then decides whether the chosen vehicle is upgraded on this tick.
	/// </summary>
	void onTick(object sender, EventArgs e)
	{
		// Both queries are centred on the player's ped. A vehicle in the 120 list but absent from
		// the 80 list lies more than 80 and at most 120 units away, and only such vehicles can
		// become candidates.
		Vehicle[] allVeh = World.GetNearbyVehicles(Game.Player.Character, 120.0f);
		Vehicle[] nearVeh = World.GetNearbyVehicles(Game.Player.Character, 80.0f);

		// Best candidate of this tick, null until a vehicle passes every gate. Because it is
		// local, the only thing that carries over between ticks is the name history.
		Vehicle myveh = null;
		int equalcount = 0;

		// A vehicle must first pass the class check from GET_VEHICLE_CLASS. Classes 8, 10, 13, 14,
		// 15, 16, 19, 20 and 21 are always rejected. Class 11 is accepted only for the display
		// names "Towtuck" or "Sadler", and class 17 only for "Taxi". Every other class passes.
		for (int i = 0; i < allVeh.Length; i++) {

			// Reset for every vehicle, so each count covers only the current allVeh entry.
			equalcount = 0;

			// Counts how often allVeh[i] appears in nearVeh. A count of zero means the vehicle is
			// not within 80 units, which both candidate branches below require; any match rules it
			// out.
			for (int j = 0; j < nearVeh.Length; j++) {
				if (allVeh[i] == nearVeh[j]) {
					equalcount++;
				}
			}

			//Controle zodat geen onwenselijke auto's getunet worden
			if (Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 8 && Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 10 && (Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 11 || allVeh[i].DisplayName == "Towtuck" || allVeh[i].DisplayName == "Sadler") && (Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 13 && Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 14 && Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 15 && Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 16) && (Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 17 || allVeh[i].DisplayName == "Taxi") && (Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 19 && Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) != 20) && !(Function.Call<int>(Hash.GET_VEHICLE_CLASS, allVeh[i]) == 21)) {

				//Controle als auto in niet in de rader zit
				if (equalcount == 0 && myveh != null && allVeh[i].NumberPlate != allVeh[i].DisplayName && allVeh[i].DisplayName != laste_1 && allVeh[i].DisplayName != laste_2 && allVeh[i].DisplayName != laste_3 && allVeh[i].DisplayName != laste_4 && allVeh[i].DisplayName != laste_5 && allVeh[i].DisplayName != laste_6) {

					//Controle als nieuwe auto sneller is
					if (Function.Call<float>(Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED, myveh.Model.Hash) < Function.Call<float>(Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED, allVeh[i].Model.Hash)) {
						// Reached only when the new vehicle's model has a strictly higher
						// estimated top speed than the current candidate; on a tie the earlier
						// vehicle is kept. For example, with estimates of 40.0 for the current
						// candidate and 45.5 for this one, this vehicle replaces it.
						myveh = allVeh[i];

						// Shifts the history down one slot, dropping laste_6, and stores the new
						// pick in laste_1. A candidate that is later replaced within the same scan
						// still stays in the history. Later vehicles of the same model are
						// rejected for the rest of this scan because their name now matches
						// laste_1.
						laste_6 = laste_5;
						laste_5 = laste_4;
						laste_4 = laste_3;
						laste_3 = laste_2;
						laste_2 = laste_1;
						laste_1 = myveh.DisplayName;
					}
				} else if (equalcount == 0 && myveh == null && allVeh[i].NumberPlate != allVeh[i].DisplayName && allVeh[i].DisplayName != laste_1 && allVeh[i].DisplayName != laste_2 && allVeh[i].DisplayName != laste_3 && allVeh[i].DisplayName != laste_4 && allVeh[i].DisplayName != laste_5 && allVeh[i].DisplayName != laste_6) {

					// First vehicle in this scan to pass the ring, plate and history checks; it is
					// taken with no speed comparison, since there is nothing to compare it against
					// yet.
					myveh = allVeh[i];

					// Same history shift as in the faster-vehicle branch. It runs during scanning,
					// before the cooldown check, so names picked on ticks that return early also
					// enter the history.
					laste_6 = laste_5;
					laste_5 = laste_4;
					laste_4 = laste_3;
					laste_3 = laste_2;
					laste_2 = laste_1;
					laste_1 = myveh.DisplayName;
				}
			}
		}

		// Starting from 0, ticks 1 to 80 each raise the counter and return, and the 81st tick
		// passes with cooldown at 80. The scan above has already run on those early-return ticks.
		if (cooldown < 80) {
			cooldown++;

			return;
		}

		// The upgrade needs a candidate from this tick's scan; without one, cooldown is not reset
		// and the gate stays open.
		if (myveh != null) {
			cooldown = 0;

			// Uses the toggle from onKeyUp and shows the model's display name.
			if (show_name) {
				UI.Notify(myveh.DisplayName);
			}

			// Captures position, rotation and speed before any changes; they are written back
			// after all the mod and colour calls.
			Vector3 old_position = myveh.Position;
			Vector3 old_rotation = myveh.Rotation;
			float old_speed = myveh.Speed;
			// The plate now equals the display name, which is exactly the condition the scan uses
			// to skip a vehicle, so this vehicle is never picked again while the plate stays
			// unchanged.
			myveh.NumberPlate = myveh.DisplayName;
			myveh.EngineRunning = true;
			myveh.DirtLevel = 0.0f;
			myveh.WindowTint = VehicleWindowTint.None;
			// Selects mod kit 0 through the native before the wheel type and the SetMod and
			// ToggleMod calls that follow.
			Function.Call(Hash.SET_VEHICLE_MOD_KIT, myveh.Handle, 0);
			// Set before the wheel option counts are read below, so those counts are taken after
			// the wheel type has changed.
			myveh.WheelType = VehicleWheelType.HighEnd;

			// Highest index for the front wheels. For a car with no options this is -1.
			int last_front_wheel = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.FrontWheels) - 1;
			int last_back_wheel = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.BackWheels) - 1;
			// A single random index is drawn from the game's random range native, with
			// last_front_wheel as the upper bound, and is used for both front and back wheels so
			// they match.
			int wheel = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, last_front_wheel);

			myveh.SetMod(VehicleMod.FrontWheels, wheel, true);
			myveh.SetMod(VehicleMod.BackWheels, wheel, true);

			// Each value is the option count minus one, giving the highest index in that category.
			// For example, 4 spoiler options give last_spoiler = 3, and a category with no options
			// gives -1.
			int last_spoiler = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Spoilers) - 1;
			int last_front_bumper = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.FrontBumper) - 1;
			int last_rear_bumper = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.RearBumper) - 1;
			int last_side_skirt = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.SideSkirt) - 1;
			int last_frame = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Frame) - 1;
			int last_grille = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Grille) - 1;
			int last_hood = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Hood) - 1;
			int last_fender = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Fender) - 1;
			int last_right_fender = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.RightFender) - 1;
			int last_roof = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Roof) - 1;
			int last_exhaust = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Exhaust) - 1;
			int last_suspension = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Suspension) - 1;
			int last_engine = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Engine) - 1;
			int last_brakes = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Brakes) - 1;
			int last_transmission = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Transmission) - 1;
			int last_armor = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, myveh, (int)VehicleMod.Armor) - 1;

			// Applies the highest-index option in each of the sixteen listed categories; a
			// category with no options receives -1 from its count above.
			myveh.SetMod(VehicleMod.Spoilers, last_spoiler, true);
			myveh.SetMod(VehicleMod.FrontBumper, last_front_bumper, true);
			myveh.SetMod(VehicleMod.RearBumper, last_rear_bumper, true);
			myveh.SetMod(VehicleMod.SideSkirt, last_side_skirt, true);
			myveh.SetMod(VehicleMod.Frame, last_frame, true);
			myveh.SetMod(VehicleMod.Grille, last_grille, true);
			myveh.SetMod(VehicleMod.Hood, last_hood, true);
			myveh.SetMod(VehicleMod.Fender, last_fender, true);
			myveh.SetMod(VehicleMod.RightFender, last_right_fender, true);
			myveh.SetMod(VehicleMod.Roof, last_roof, true);
			myveh.SetMod(VehicleMod.Exhaust, last_exhaust, true);
			myveh.SetMod(VehicleMod.Suspension, last_suspension, true);
			myveh.SetMod(VehicleMod.Engine, last_engine, true);
			myveh.SetMod(VehicleMod.Brakes, last_brakes, true);
			myveh.SetMod(VehicleMod.Transmission, last_transmission, true);
			myveh.SetMod(VehicleMod.Armor, last_armor, true);

			// Xenon headlights and turbo are switched on; they are on/off mods, so no option index
			// is involved.
			myveh.ToggleMod(VehicleToggleMod.XenonHeadlights, true);
			myveh.ToggleMod(VehicleToggleMod.Turbo, true);

			// Repairs the vehicle after the mods are set. The chrome pearlescent set next is
			// always overwritten by the pearlescent switch further down, whose default case is
			// also chrome.
			myveh.Repair();
			myveh.PearlescentColor = VehicleColor.Chrome;

			// One draw is shared by the primary and rim switches, so body and rims get the same
			// colour.
			int n_col = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 99);

			// Maps the draw to a primary colour: 0 is PureWhite, 1 is Chrome, 2 to 5 are brushed
			// finishes, 6 to 25 matte, and 26 to 99 metallic, with both 98 and 99 giving
			// MettalicBlackBlue. Any value outside 0 to 99 falls to Chrome.
			switch (n_col)
			{
			case 0:
				myveh.PrimaryColor = VehicleColor.PureWhite;
				break;
			case 1:
				myveh.PrimaryColor = VehicleColor.Chrome;
				break;
			case 2:
				myveh.PrimaryColor = VehicleColor.BrushedAluminium;
				break;
			case 3:
				myveh.PrimaryColor = VehicleColor.BrushedBlackSteel;
				break;
			case 4:
				myveh.PrimaryColor = VehicleColor.BrushedGold;
				break;
			case 5:
				myveh.PrimaryColor = VehicleColor.BrushedSteel;
				break;
			case 6:
				myveh.PrimaryColor = VehicleColor.MatteBlack;
				break;
			case 7:
				myveh.PrimaryColor = VehicleColor.MatteBlue;
				break;
			case 8:
				myveh.PrimaryColor = VehicleColor.MatteBrown;
				break;
			case 9:
				myveh.PrimaryColor = VehicleColor.MatteDarkBlue;
				break;
			case 10:
				myveh.PrimaryColor = VehicleColor.MatteDarkPurple;
				break;
			case 11:
				myveh.PrimaryColor = VehicleColor.MatteDarkRed;
				break;
			case 12:
				myveh.PrimaryColor = VehicleColor.MatteDesertBrown;
				break;
			case 13:
				myveh.PrimaryColor = VehicleColor.MatteDesertTan;
				break;
			case 14:
				myveh.PrimaryColor = VehicleColor.MatteFoliageGreen;
				break;
			case 15:
				myveh.PrimaryColor = VehicleColor.MatteForestGreen;
				break;
			case 16:
				myveh.PrimaryColor = VehicleColor.MatteGray;
				break;
			case 17:
				myveh.PrimaryColor = VehicleColor.MatteGreen;
				break;
			case 18:
				myveh.PrimaryColor = VehicleColor.MatteLightGray;
				break;
			case 19:
				myveh.PrimaryColor = VehicleColor.MatteMidnightBlue;
				break;
			case 20:
				myveh.PrimaryColor = VehicleColor.MatteOliveDrab;
				break;
			case 21:
				myveh.PrimaryColor = VehicleColor.MatteOrange;
				break;
			case 22:
				myveh.PrimaryColor = VehicleColor.MattePurple;
				break;
			case 23:
				myveh.PrimaryColor = VehicleColor.MatteRed;
				break;
			case 24:
				myveh.PrimaryColor = VehicleColor.MatteWhite;
				break;
			case 25:
				myveh.PrimaryColor = VehicleColor.MatteYellow;
				break;
			case 26:
				myveh.PrimaryColor = VehicleColor.MetaillicVDarkBlue;
				break;
			case 27:
				myveh.PrimaryColor = VehicleColor.MetallicAnthraciteGray;
				break;
			case 28:
				myveh.PrimaryColor = VehicleColor.MetallicBeachSand;
				break;
			case 29:
				myveh.PrimaryColor = VehicleColor.MetallicBeechwood;
				break;
			case 30:
				myveh.PrimaryColor = VehicleColor.MetallicBistonBrown;
				break;
			case 31:
				myveh.PrimaryColor = VehicleColor.MetallicBlack;
				break;
			case 32:
				myveh.PrimaryColor = VehicleColor.MetallicBlackPurple;
				break;
			case 33:
				myveh.PrimaryColor = VehicleColor.MetallicBlackRed;
				break;
			case 34:
				myveh.PrimaryColor = VehicleColor.MetallicBlackSteel;
				break;
			case 35:
				myveh.PrimaryColor = VehicleColor.MetallicBlazeRed;
				break;
			case 36:
				myveh.PrimaryColor = VehicleColor.MetallicBlue;
				break;
			case 37:
				myveh.PrimaryColor = VehicleColor.MetallicBlueSilver;
				break;
			case 38:
				myveh.PrimaryColor = VehicleColor.MetallicBrightBlue;
				break;
			case 39:
				myveh.PrimaryColor = VehicleColor.MetallicBronze;
				break;
			case 40:
				myveh.PrimaryColor = VehicleColor.MetallicCabernetRed;
				break;
			case 41:
				myveh.PrimaryColor = VehicleColor.MetallicCandyRed;
				break;
			case 42:
				myveh.PrimaryColor = VehicleColor.MetallicChampagne;
				break;
			case 43:
				myveh.PrimaryColor = VehicleColor.MetallicChocoBrown;
				break;
			case 44:
				myveh.PrimaryColor = VehicleColor.MetallicChocoOrange;
				break;
			case 45:
				myveh.PrimaryColor = VehicleColor.MetallicClassicGold;
				break;
			case 46:
				myveh.PrimaryColor = VehicleColor.MetallicCream;
				break;
			case 47:
				myveh.PrimaryColor = VehicleColor.MetallicDarkBeechwood;
				break;
			case 48:
				myveh.PrimaryColor = VehicleColor.MetallicDarkBlue;
				break;
			case 49:
				myveh.PrimaryColor = VehicleColor.MetallicDarkGreen;
				break;
			case 50:
				myveh.PrimaryColor = VehicleColor.MetallicDarkIvory;
				break;
			case 51:
				myveh.PrimaryColor = VehicleColor.MetallicDarkSilver;
				break;
			case 52:
				myveh.PrimaryColor = VehicleColor.MetallicDesertRed;
				break;
			case 53:
				myveh.PrimaryColor = VehicleColor.MetallicDiamondBlue;
				break;
			case 54:
				myveh.PrimaryColor = VehicleColor.MetallicFormulaRed;
				break;
			case 55:
				myveh.PrimaryColor = VehicleColor.MetallicFrostWhite;
				break;
			case 56:
				myveh.PrimaryColor = VehicleColor.MetallicGarnetRed;
				break;
			case 57:
				myveh.PrimaryColor = VehicleColor.MetallicGasolineBlueGreen;
				break;
			case 58:
				myveh.PrimaryColor = VehicleColor.MetallicGoldenBrown;
				break;
			case 59:
				myveh.PrimaryColor = VehicleColor.MetallicGracefulRed;
				break;
			case 60:
				myveh.PrimaryColor = VehicleColor.MetallicGraphiteBlack;
				break;
			case 61:
				myveh.PrimaryColor = VehicleColor.MetallicGreen;
				break;
			case 62:
				myveh.PrimaryColor = VehicleColor.MetallicGunMetal;
				break;
			case 63:
				myveh.PrimaryColor = VehicleColor.MetallicHarborBlue;
				break;
			case 64:
				myveh.PrimaryColor = VehicleColor.MetallicLavaRed;
				break;
			case 65:
				myveh.PrimaryColor = VehicleColor.MetallicLightBrown;
				break;
			case 66:
				myveh.PrimaryColor = VehicleColor.MetallicLime;
				break;
			case 67:
				myveh.PrimaryColor = VehicleColor.MetallicMarinerBlue;
				break;
			case 68:
				myveh.PrimaryColor = VehicleColor.MetallicMidnightBlue;
				break;
			case 69:
				myveh.PrimaryColor = VehicleColor.MetallicMidnightSilver;
				break;
			case 70:
				myveh.PrimaryColor = VehicleColor.MetallicMossBrown;
				break;
			case 71:
				myveh.PrimaryColor = VehicleColor.MetallicNauticalBlue;
				break;
			case 72:
				myveh.PrimaryColor = VehicleColor.MetallicOliveGreen;
				break;
			case 73:
				myveh.PrimaryColor = VehicleColor.MetallicOrange;
				break;
			case 74:
				myveh.PrimaryColor = VehicleColor.MetallicPuebloBeige;
				break;
			case 75:
				myveh.PrimaryColor = VehicleColor.MetallicPurple;
				break;
			case 76:
				myveh.PrimaryColor = VehicleColor.MetallicPurpleBlue;
				break;
			case 77:
				myveh.PrimaryColor = VehicleColor.MetallicRaceYellow;
				break;
			case 78:
				myveh.PrimaryColor = VehicleColor.MetallicRacingGreen;
				break;
			case 79:
				myveh.PrimaryColor = VehicleColor.MetallicRed;
				break;
			case 80:
				myveh.PrimaryColor = VehicleColor.MetallicSaxonyBlue;
				break;
			case 81:
				myveh.PrimaryColor = VehicleColor.MetallicSeaGreen;
				break;
			case 82:
				myveh.PrimaryColor = VehicleColor.MetallicSecuricorGreen;
				break;
			case 83:
				myveh.PrimaryColor = VehicleColor.MetallicShadowSilver;
				break;
			case 84:
				myveh.PrimaryColor = VehicleColor.MetallicSilver;
				break;
			case 85:
				myveh.PrimaryColor = VehicleColor.MetallicSpinnakerBlue;
				break;
			case 86:
				myveh.PrimaryColor = VehicleColor.MetallicSteelGray;
				break;
			case 87:
				myveh.PrimaryColor = VehicleColor.MetallicStoneSilver;
				break;
			case 88:
				myveh.PrimaryColor = VehicleColor.MetallicStrawBeige;
				break;
			case 89:
				myveh.PrimaryColor = VehicleColor.MetallicSunBleachedSand;
				break;
			case 90:
				myveh.PrimaryColor = VehicleColor.MetallicSunriseOrange;
				break;
			case 91:
				myveh.PrimaryColor = VehicleColor.MetallicSurfBlue;
				break;
			case 92:
				myveh.PrimaryColor = VehicleColor.MetallicTaxiYellow;
				break;
			case 93:
				myveh.PrimaryColor = VehicleColor.MetallicTorinoRed;
				break;
			case 94:
				myveh.PrimaryColor = VehicleColor.MetallicUltraBlue;
				break;
			case 95:
				myveh.PrimaryColor = VehicleColor.MetallicVermillionPink;
				break;
			case 96:
				myveh.PrimaryColor = VehicleColor.MetallicWhite;
				break;
			case 97:
				myveh.PrimaryColor = VehicleColor.MetallicYellowBird;
				break;
			case 98:
				myveh.PrimaryColor = VehicleColor.MettalicBlackBlue;
				break;
			case 99:
				myveh.PrimaryColor = VehicleColor.MettalicBlackBlue;
				break;
			default:
				myveh.PrimaryColor = VehicleColor.Chrome;
				break;
			}

			// Uses the same table and the same n_col as the primary switch. For example, n_col =
			// 41 gives both body and rims MetallicCandyRed.
			switch (n_col)
			{
			case 0:
				myveh.RimColor = VehicleColor.PureWhite;
				break;
			case 1:
				myveh.RimColor = VehicleColor.Chrome;
				break;
			case 2:
				myveh.RimColor = VehicleColor.BrushedAluminium;
				break;
			case 3:
				myveh.RimColor = VehicleColor.BrushedBlackSteel;
				break;
			case 4:
				myveh.RimColor = VehicleColor.BrushedGold;
				break;
			case 5:
				myveh.RimColor = VehicleColor.BrushedSteel;
				break;
			case 6:
				myveh.RimColor = VehicleColor.MatteBlack;
				break;
			case 7:
				myveh.RimColor = VehicleColor.MatteBlue;
				break;
			case 8:
				myveh.RimColor = VehicleColor.MatteBrown;
				break;
			case 9:
				myveh.RimColor = VehicleColor.MatteDarkBlue;
				break;
			case 10:
				myveh.RimColor = VehicleColor.MatteDarkPurple;
				break;
			case 11:
				myveh.RimColor = VehicleColor.MatteDarkRed;
				break;
			case 12:
				myveh.RimColor = VehicleColor.MatteDesertBrown;
				break;
			case 13:
				myveh.RimColor = VehicleColor.MatteDesertTan;
				break;
			case 14:
				myveh.RimColor = VehicleColor.MatteFoliageGreen;
				break;
			case 15:
				myveh.RimColor = VehicleColor.MatteForestGreen;
				break;
			case 16:
				myveh.RimColor = VehicleColor.MatteGray;
				break;
			case 17:
				myveh.RimColor = VehicleColor.MatteGreen;
				break;
			case 18:
				myveh.RimColor = VehicleColor.MatteLightGray;
				break;
			case 19:
				myveh.RimColor = VehicleColor.MatteMidnightBlue;
				break;
			case 20:
				myveh.RimColor = VehicleColor.MatteOliveDrab;
				break;
			case 21:
				myveh.RimColor = VehicleColor.MatteOrange;
				break;
			case 22:
				myveh.RimColor = VehicleColor.MattePurple;
				break;
			case 23:
				myveh.RimColor = VehicleColor.MatteRed;
				break;
			case 24:
				myveh.RimColor = VehicleColor.MatteWhite;
				break;
			case 25:
				myveh.RimColor = VehicleColor.MatteYellow;
				break;
			case 26:
				myveh.RimColor = VehicleColor.MetaillicVDarkBlue;
				break;
			case 27:
				myveh.RimColor = VehicleColor.MetallicAnthraciteGray;
				break;
			case 28:
				myveh.RimColor = VehicleColor.MetallicBeachSand;
				break;
			case 29:
				myveh.RimColor = VehicleColor.MetallicBeechwood;
				break;
			case 30:
				myveh.RimColor = VehicleColor.MetallicBistonBrown;
				break;
			case 31:
				myveh.RimColor = VehicleColor.MetallicBlack;
				break;
			case 32:
				myveh.RimColor = VehicleColor.MetallicBlackPurple;
				break;
			case 33:
				myveh.RimColor = VehicleColor.MetallicBlackRed;
				break;
			case 34:
				myveh.RimColor = VehicleColor.MetallicBlackSteel;
				break;
			case 35:
				myveh.RimColor = VehicleColor.MetallicBlazeRed;
				break;
			case 36:
				myveh.RimColor = VehicleColor.MetallicBlue;
				break;
			case 37:
				myveh.RimColor = VehicleColor.MetallicBlueSilver;
				break;
			case 38:
				myveh.RimColor = VehicleColor.MetallicBrightBlue;
				break;
			case 39:
				myveh.RimColor = VehicleColor.MetallicBronze;
				break;
			case 40:
				myveh.RimColor = VehicleColor.MetallicCabernetRed;
				break;
			case 41:
				myveh.RimColor = VehicleColor.MetallicCandyRed;
				break;
			case 42:
				myveh.RimColor = VehicleColor.MetallicChampagne;
				break;
			case 43:
				myveh.RimColor = VehicleColor.MetallicChocoBrown;
				break;
			case 44:
				myveh.RimColor = VehicleColor.MetallicChocoOrange;
				break;
			case 45:
				myveh.RimColor = VehicleColor.MetallicClassicGold;
				break;
			case 46:
				myveh.RimColor = VehicleColor.MetallicCream;
				break;
			case 47:
				myveh.RimColor = VehicleColor.MetallicDarkBeechwood;
				break;
			case 48:
				myveh.RimColor = VehicleColor.MetallicDarkBlue;
				break;
			case 49:
				myveh.RimColor = VehicleColor.MetallicDarkGreen;
				break;
			case 50:
				myveh.RimColor = VehicleColor.MetallicDarkIvory;
				break;
			case 51:
				myveh.RimColor = VehicleColor.MetallicDarkSilver;
				break;
			case 52:
				myveh.RimColor = VehicleColor.MetallicDesertRed;
				break;
			case 53:
				myveh.RimColor = VehicleColor.MetallicDiamondBlue;
				break;
			case 54:
				myveh.RimColor = VehicleColor.MetallicFormulaRed;
				break;
			case 55:
				myveh.RimColor = VehicleColor.MetallicFrostWhite;
				break;
			case 56:
				myveh.RimColor = VehicleColor.MetallicGarnetRed;
				break;
			case 57:
				myveh.RimColor = VehicleColor.MetallicGasolineBlueGreen;
				break;
			case 58:
				myveh.RimColor = VehicleColor.MetallicGoldenBrown;
				break;
			case 59:
				myveh.RimColor = VehicleColor.MetallicGracefulRed;
				break;
			case 60:
				myveh.RimColor = VehicleColor.MetallicGraphiteBlack;
				break;
			case 61:
				myveh.RimColor = VehicleColor.MetallicGreen;
				break;
			case 62:
				myveh.RimColor = VehicleColor.MetallicGunMetal;
				break;
			case 63:
				myveh.RimColor = VehicleColor.MetallicHarborBlue;
				break;
			case 64:
				myveh.RimColor = VehicleColor.MetallicLavaRed;
				break;
			case 65:
				myveh.RimColor = VehicleColor.MetallicLightBrown;
				break;
			case 66:
				myveh.RimColor = VehicleColor.MetallicLime;
				break;
			case 67:
				myveh.RimColor = VehicleColor.MetallicMarinerBlue;
				break;
			case 68:
				myveh.RimColor = VehicleColor.MetallicMidnightBlue;
				break;
			case 69:
				myveh.RimColor = VehicleColor.MetallicMidnightSilver;
				break;
			case 70:
				myveh.RimColor = VehicleColor.MetallicMossBrown;
				break;
			case 71:
				myveh.RimColor = VehicleColor.MetallicNauticalBlue;
				break;
			case 72:
				myveh.RimColor = VehicleColor.MetallicOliveGreen;
				break;
			case 73:
				myveh.RimColor = VehicleColor.MetallicOrange;
				break;
			case 74:
				myveh.RimColor = VehicleColor.MetallicPuebloBeige;
				break;
			case 75:
				myveh.RimColor = VehicleColor.MetallicPurple;
				break;
			case 76:
				myveh.RimColor = VehicleColor.MetallicPurpleBlue;
				break;
			case 77:
				myveh.RimColor = VehicleColor.MetallicRaceYellow;
				break;
			case 78:
				myveh.RimColor = VehicleColor.MetallicRacingGreen;
				break;
			case 79:
				myveh.RimColor = VehicleColor.MetallicRed;
				break;
			case 80:
				myveh.RimColor = VehicleColor.MetallicSaxonyBlue;
				break;
			case 81:
				myveh.RimColor = VehicleColor.MetallicSeaGreen;
				break;
			case 82:
				myveh.RimColor = VehicleColor.MetallicSecuricorGreen;
				break;
			case 83:
				myveh.RimColor = VehicleColor.MetallicShadowSilver;
				break;
			case 84:
				myveh.RimColor = VehicleColor.MetallicSilver;
				break;
			case 85:
				myveh.RimColor = VehicleColor.MetallicSpinnakerBlue;
				break;
			case 86:
				myveh.RimColor = VehicleColor.MetallicSteelGray;
				break;
			case 87:
				myveh.RimColor = VehicleColor.MetallicStoneSilver;
				break;
			case 88:
				myveh.RimColor = VehicleColor.MetallicStrawBeige;
				break;
			case 89:
				myveh.RimColor = VehicleColor.MetallicSunBleachedSand;
				break;
			case 90:
				myveh.RimColor = VehicleColor.MetallicSunriseOrange;
				break;
			case 91:
				myveh.RimColor = VehicleColor.MetallicSurfBlue;
				break;
			case 92:
				myveh.RimColor = VehicleColor.MetallicTaxiYellow;
				break;
			case 93:
				myveh.RimColor = VehicleColor.MetallicTorinoRed;
				break;
			case 94:
				myveh.RimColor = VehicleColor.MetallicUltraBlue;
				break;
			case 95:
				myveh.RimColor = VehicleColor.MetallicVermillionPink;
				break;
			case 96:
				myveh.RimColor = VehicleColor.MetallicWhite;
				break;
			case 97:
				myveh.RimColor = VehicleColor.MetallicYellowBird;
				break;
			case 98:
				myveh.RimColor = VehicleColor.MettalicBlackBlue;
				break;
			case 99:
				myveh.RimColor = VehicleColor.MettalicBlackBlue;
				break;
			default:
				myveh.RimColor = VehicleColor.Chrome;
				break;
			}

			// A separate random draw, so the pearlescent colour is chosen independently of body
			// and rims but from the same table.
			switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 99))
			{
			case 0:
				myveh.PearlescentColor = VehicleColor.PureWhite;
				break;
			case 1:
				myveh.PearlescentColor = VehicleColor.Chrome;
				break;
			case 2:
				myveh.PearlescentColor = VehicleColor.BrushedAluminium;
				break;
			case 3:
				myveh.PearlescentColor = VehicleColor.BrushedBlackSteel;
				break;
			case 4:
				myveh.PearlescentColor = VehicleColor.BrushedGold;
				break;
			case 5:
				myveh.PearlescentColor = VehicleColor.BrushedSteel;
				break;
			case 6:
				myveh.PearlescentColor = VehicleColor.MatteBlack;
				break;
			case 7:
				myveh.PearlescentColor = VehicleColor.MatteBlue;
				break;
			case 8:
				myveh.PearlescentColor = VehicleColor.MatteBrown;
				break;
			case 9:
				myveh.PearlescentColor = VehicleColor.MatteDarkBlue;
				break;
			case 10:
				myveh.PearlescentColor = VehicleColor.MatteDarkPurple;
				break;
			case 11:
				myveh.PearlescentColor = VehicleColor.MatteDarkRed;
				break;
			case 12:
				myveh.PearlescentColor = VehicleColor.MatteDesertBrown;
				break;
			case 13:
				myveh.PearlescentColor = VehicleColor.MatteDesertTan;
				break;
			case 14:
				myveh.PearlescentColor = VehicleColor.MatteFoliageGreen;
				break;
			case 15:
				myveh.PearlescentColor = VehicleColor.MatteForestGreen;
				break;
			case 16:
				myveh.PearlescentColor = VehicleColor.MatteGray;
				break;
			case 17:
				myveh.PearlescentColor = VehicleColor.MatteGreen;
				break;
			case 18:
				myveh.PearlescentColor = VehicleColor.MatteLightGray;
				break;
			case 19:
				myveh.PearlescentColor = VehicleColor.MatteMidnightBlue;
				break;
			case 20:
				myveh.PearlescentColor = VehicleColor.MatteOliveDrab;
				break;
			case 21:
				myveh.PearlescentColor = VehicleColor.MatteOrange;
				break;
			case 22:
				myveh.PearlescentColor = VehicleColor.MattePurple;
				break;
			case 23:
				myveh.PearlescentColor = VehicleColor.MatteRed;
				break;
			case 24:
				myveh.PearlescentColor = VehicleColor.MatteWhite;
				break;
			case 25:
				myveh.PearlescentColor = VehicleColor.MatteYellow;
				break;
			case 26:
				myveh.PearlescentColor = VehicleColor.MetaillicVDarkBlue;
				break;
			case 27:
				myveh.PearlescentColor = VehicleColor.MetallicAnthraciteGray;
				break;
			case 28:
				myveh.PearlescentColor = VehicleColor.MetallicBeachSand;
				break;
			case 29:
				myveh.PearlescentColor = VehicleColor.MetallicBeechwood;
				break;
			case 30:
				myveh.PearlescentColor = VehicleColor.MetallicBistonBrown;
				break;
			case 31:
				myveh.PearlescentColor = VehicleColor.MetallicBlack;
				break;
			case 32:
				myveh.PearlescentColor = VehicleColor.MetallicBlackPurple;
				break;
			case 33:
				myveh.PearlescentColor = VehicleColor.MetallicBlackRed;
				break;
			case 34:
				myveh.PearlescentColor = VehicleColor.MetallicBlackSteel;
				break;
			case 35:
				myveh.PearlescentColor = VehicleColor.MetallicBlazeRed;
				break;
			case 36:
				myveh.PearlescentColor = VehicleColor.MetallicBlue;
				break;
			case 37:
				myveh.PearlescentColor = VehicleColor.MetallicBlueSilver;
				break;
			case 38:
				myveh.PearlescentColor = VehicleColor.MetallicBrightBlue;
				break;
			case 39:
				myveh.PearlescentColor = VehicleColor.MetallicBronze;
				break;
			case 40:
				myveh.PearlescentColor = VehicleColor.MetallicCabernetRed;
				break;
			case 41:
				myveh.PearlescentColor = VehicleColor.MetallicCandyRed;
				break;
			case 42:
				myveh.PearlescentColor = VehicleColor.MetallicChampagne;
				break;
			case 43:
				myveh.PearlescentColor = VehicleColor.MetallicChocoBrown;
				break;
			case 44:
				myveh.PearlescentColor = VehicleColor.MetallicChocoOrange;
				break;
			case 45:
				myveh.PearlescentColor = VehicleColor.MetallicClassicGold;
				break;
			case 46:
				myveh.PearlescentColor = VehicleColor.MetallicCream;
				break;
			case 47:
				myveh.PearlescentColor = VehicleColor.MetallicDarkBeechwood;
				break;
			case 48:
				myveh.PearlescentColor = VehicleColor.MetallicDarkBlue;
				break;
			case 49:
				myveh.PearlescentColor = VehicleColor.MetallicDarkGreen;
				break;
			case 50:
				myveh.PearlescentColor = VehicleColor.MetallicDarkIvory;
				break;
			case 51:
				myveh.PearlescentColor = VehicleColor.MetallicDarkSilver;
				break;
			case 52:
				myveh.PearlescentColor = VehicleColor.MetallicDesertRed;
				break;
			case 53:
				myveh.PearlescentColor = VehicleColor.MetallicDiamondBlue;
				break;
			case 54:
				myveh.PearlescentColor = VehicleColor.MetallicFormulaRed;
				break;
			case 55:
				myveh.PearlescentColor = VehicleColor.MetallicFrostWhite;
				break;
			case 56:
				myveh.PearlescentColor = VehicleColor.MetallicGarnetRed;
				break;
			case 57:
				myveh.PearlescentColor = VehicleColor.MetallicGasolineBlueGreen;
				break;
			case 58:
				myveh.PearlescentColor = VehicleColor.MetallicGoldenBrown;
				break;
			case 59:
				myveh.PearlescentColor = VehicleColor.MetallicGracefulRed;
				break;
			case 60:
				myveh.PearlescentColor = VehicleColor.MetallicGraphiteBlack;
				break;
			case 61:
				myveh.PearlescentColor = VehicleColor.MetallicGreen;
				break;
			case 62:
				myveh.PearlescentColor = VehicleColor.MetallicGunMetal;
				break;
			case 63:
				myveh.PearlescentColor = VehicleColor.MetallicHarborBlue;
				break;
			case 64:
				myveh.PearlescentColor = VehicleColor.MetallicLavaRed;
				break;
			case 65:
				myveh.PearlescentColor = VehicleColor.MetallicLightBrown;
				break;
			case 66:
				myveh.PearlescentColor = VehicleColor.MetallicLime;
				break;
			case 67:
				myveh.PearlescentColor = VehicleColor.MetallicMarinerBlue;
				break;
			case 68:
				myveh.PearlescentColor = VehicleColor.MetallicMidnightBlue;
				break;
			case 69:
				myveh.PearlescentColor = VehicleColor.MetallicMidnightSilver;
				break;
			case 70:
				myveh.PearlescentColor = VehicleColor.MetallicMossBrown;
				break;
			case 71:
				myveh.PearlescentColor = VehicleColor.MetallicNauticalBlue;
				break;
			case 72:
				myveh.PearlescentColor = VehicleColor.MetallicOliveGreen;
				break;
			case 73:
				myveh.PearlescentColor = VehicleColor.MetallicOrange;
				break;
			case 74:
				myveh.PearlescentColor = VehicleColor.MetallicPuebloBeige;
				break;
			case 75:
				myveh.PearlescentColor = VehicleColor.MetallicPurple;
				break;
			case 76:
				myveh.PearlescentColor = VehicleColor.MetallicPurpleBlue;
				break;
			case 77:
				myveh.PearlescentColor = VehicleColor.MetallicRaceYellow;
				break;
			case 78:
				myveh.PearlescentColor = VehicleColor.MetallicRacingGreen;
				break;
			case 79:
				myveh.PearlescentColor = VehicleColor.MetallicRed;
				break;
			case 80:
				myveh.PearlescentColor = VehicleColor.MetallicSaxonyBlue;
				break;
			case 81:
				myveh.PearlescentColor = VehicleColor.MetallicSeaGreen;
				break;
			case 82:
				myveh.PearlescentColor = VehicleColor.MetallicSecuricorGreen;
				break;
			case 83:
				myveh.PearlescentColor = VehicleColor.MetallicShadowSilver;
				break;
			case 84:
				myveh.PearlescentColor = VehicleColor.MetallicSilver;
				break;
			case 85:
				myveh.PearlescentColor = VehicleColor.MetallicSpinnakerBlue;
				break;
			case 86:
				myveh.PearlescentColor = VehicleColor.MetallicSteelGray;
				break;
			case 87:
				myveh.PearlescentColor = VehicleColor.MetallicStoneSilver;
				break;
			case 88:
				myveh.PearlescentColor = VehicleColor.MetallicStrawBeige;
				break;
			case 89:
				myveh.PearlescentColor = VehicleColor.MetallicSunBleachedSand;
				break;
			case 90:
				myveh.PearlescentColor = VehicleColor.MetallicSunriseOrange;
				break;
			case 91:
				myveh.PearlescentColor = VehicleColor.MetallicSurfBlue;
				break;
			case 92:
				myveh.PearlescentColor = VehicleColor.MetallicTaxiYellow;
				break;
			case 93:
				myveh.PearlescentColor = VehicleColor.MetallicTorinoRed;
				break;
			case 94:
				myveh.PearlescentColor = VehicleColor.MetallicUltraBlue;
				break;
			case 95:
				myveh.PearlescentColor = VehicleColor.MetallicVermillionPink;
				break;
			case 96:
				myveh.PearlescentColor = VehicleColor.MetallicWhite;
				break;
			case 97:
				myveh.PearlescentColor = VehicleColor.MetallicYellowBird;
				break;
			case 98:
				myveh.PearlescentColor = VehicleColor.MettalicBlackBlue;
				break;
			case 99:
				myveh.PearlescentColor = VehicleColor.MettalicBlackBlue;
				break;
			default:
				myveh.PearlescentColor = VehicleColor.Chrome;
				break;
			}

			// Restores the captured position, rotation and speed, so the vehicle keeps moving from
			// where it was when capture began.
			myveh.Position = old_position;
			myveh.Rotation = old_rotation;
			myveh.Speed = old_speed;
			// Settles the restored vehicle onto the ground below that position.
			myveh.PlaceOnGround();

			// Only an empty driver seat leads to the hotwire requirement being cleared and the
			// doors being unlocked with value 0; an occupied vehicle keeps its lock state.
			if (Function.Call<bool>(Hash.IS_VEHICLE_SEAT_FREE, myveh, (int)VehicleSeat.Driver)) {
				myveh.NeedsToBeHotwired = false;
				Function.Call(Hash.SET_VEHICLE_DOORS_LOCKED, myveh, 0);
			}

			// Read after the restore; it is null when the driver seat is empty, which skips the
			// task block.
			Ped driver = myveh.GetPedOnSeat(VehicleSeat.Driver);
			if (driver != null) {
				// Clears the driver's tasks at once and then warps the driver into the driver
				// seat, so the ped is seated in this vehicle before the wander task is given.
				driver.Task.ClearAllImmediately();
				Function.Call(Hash.TASK_WARP_PED_INTO_VEHICLE, driver, myveh, (int)VehicleSeat.Driver);
				// Starts a wander drive at cruise speed 6.3 with driving style 447, which is
				// passed to the native unchanged.
				Function.Call(Hash.TASK_VEHICLE_DRIVE_WANDER, driver, myveh, 6.3f, 447);
				// The cruise speed is set again after the wander task, with a cap slightly above it
				// at 7.4.
				Function.Call(Hash.SET_DRIVE_TASK_CRUISE_SPEED, driver, 6.3f);
				Function.Call(Hash.SET_DRIVE_TASK_MAX_CRUISE_SPEED, driver, 7.4f);
			}

			// Both multipliers are set after the drive task, so the driver cruises with the much
			// stronger engine.
			myveh.EnginePowerMultiplier = 30.0f;
			myveh.EngineTorqueMultiplier = 30.0f;

			// Sets the vehicle's top-speed limit to 500.
			myveh.MaxSpeed = 500.0f;

			// Releases the vehicle, and the driver if there is one, so the game can handle and
			// remove them like any other world entity; the script keeps no reference after this
			// tick.
			myveh.MarkAsNoLongerNeeded();
			if (driver != null) {
				driver.MarkAsNoLongerNeeded();
			}

			// Pauses this script for 50 ms after an upgrade. The next tick's scan then sees the
			// new plate and skips this vehicle.
			Script.Wait(50);
		}
	}
}
