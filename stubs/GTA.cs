// Stand-in for GTA V with ScriptHookVDotNet v2: namespace GTA, with just the members that
// src/scripts calls. The game is not here; a vehicle keeps the paint, neon and mods it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GTA.Math;

namespace GTA {
	public class Script {
		public event EventHandler Tick;
		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;

		// ScriptHookVDotNet raises these; here the host stand-in does.
		internal void RaiseTick() {
			if (Tick != null) Tick(this, EventArgs.Empty);
		}

		internal void Press(Keys key) {
			if (KeyDown != null) KeyDown(this, new KeyEventArgs(key));
			if (KeyUp != null) KeyUp(this, new KeyEventArgs(key));
		}
	}

	public static class Game {
		/// <summary>
		/// A single fixed player stands in here, unlike ScriptHookVDotNet, where Game.Player is
		/// read from the game each time.
		/// </summary>
		public static Player Player = new Player();
	}

	public class Player {
		public Ped Character = new Ped();
	}

	public class Entity {
		public int Handle;
	}

	public class Ped : Entity {
		public Vehicle CurrentVehicle;

		/// <summary>
		/// Only checks the field, unlike ScriptHookVDotNet, which asks the game whether the ped
		/// sits in any vehicle.
		/// </summary>
		public bool IsInVehicle() {
			return CurrentVehicle != null;
		}

		public bool IsOnBike {
			get { return IsInVehicle() && CurrentVehicle.Model.IsBike; }
		}
	}

	public class Model {
		public bool IsCar, IsBike, IsQuadbike;
	}

	// The stand-in's vehicle stands level, facing north; every vehicle has these bones.
	public class Vehicle : Entity {
		internal static readonly string[] Bones = { "chassis", "wheel_lf", "wheel_rf", "wheel_lr", "wheel_rr", "headlight_l", "headlight_r" };
		internal static readonly Vector3[] BoneOffsets = { new Vector3(0, 0, 0.5F), new Vector3(-0.8F, 1.3F, 0.3F), new Vector3(0.8F, 1.3F, 0.3F),
			new Vector3(-0.8F, -1.3F, 0.3F), new Vector3(0.8F, -1.3F, 0.3F), new Vector3(-0.6F, 2F, 0.6F), new Vector3(0.6F, 2F, 0.6F) };
		internal int ClassNumber;
		public string DisplayName;
		public Model Model;
		public Vector3 Position, Rotation;
		/// <summary>
		/// These direction vectors stay fixed whatever Rotation holds, unlike ScriptHookVDotNet,
		/// where they follow the entity's orientation in the game.
		/// </summary>
		public Vector3 RightVector = new Vector3(1, 0, 0), ForwardVector = new Vector3(0, 1, 0), UpVector = new Vector3(0, 0, 1);
		public VehicleColor PrimaryColor, SecondaryColor, RimColor, PearlescentColor;
		public Color CustomPrimaryColor, CustomSecondaryColor, NeonLightsColor, TireSmokeColor;
		readonly HashSet<VehicleToggleMod> mods = new HashSet<VehicleToggleMod>();
		readonly HashSet<VehicleNeonLight> neons = new HashSet<VehicleNeonLight>();

		public void ClearCustomPrimaryColor() {
			CustomPrimaryColor = Color.Empty;
		}

		public void ClearCustomSecondaryColor() {
			CustomSecondaryColor = Color.Empty;
		}

		public bool IsToggleModOn(VehicleToggleMod mod) {
			return mods.Contains(mod);
		}

		public void ToggleMod(VehicleToggleMod mod, bool on) {
			if (on) mods.Add(mod); else mods.Remove(mod);
		}

		public bool IsNeonLightsOn(VehicleNeonLight light) {
			return neons.Contains(light);
		}

		public void SetNeonLightsOn(VehicleNeonLight light, bool on) {
			if (on) neons.Add(light); else neons.Remove(light);
		}
	}

	public static class UI {
		/// <summary>
		/// Prints to the console here, unlike ScriptHookVDotNet, which shows the text as an
		/// on-screen game notification.
		/// </summary>
		public static void Notify(string message) {
			Console.WriteLine("notification: " + message);
		}
	}

	public enum VehicleToggleMod { TireSmoke }

	public enum VehicleNeonLight { Left, Right, Front, Back }

	public enum VehicleColor {
		BrushedAluminium, BrushedBlackSteel, BrushedGold, BrushedSteel, Chrome, MatteBlack, MatteBlue,
		MatteBrown, MatteDarkBlue, MatteDarkPurple, MatteDarkRed, MatteDesertBrown, MatteDesertTan,
		MatteFoliageGreen, MatteForestGreen, MatteGray, MatteGreen, MatteLightGray, MatteMidnightBlue,
		MatteOliveDrab, MatteOrange, MattePurple, MatteRed, MatteWhite, MatteYellow, MetaillicVDarkBlue,
		MetallicAnthraciteGray, MetallicBeachSand, MetallicBeechwood, MetallicBistonBrown, MetallicBlack,
		MetallicBlackPurple, MetallicBlackRed, MetallicBlackSteel, MetallicBlazeRed, MetallicBlue,
		MetallicBlueSilver, MetallicBrightBlue, MetallicBronze, MetallicCabernetRed, MetallicCandyRed,
		MetallicChampagne, MetallicChocoBrown, MetallicChocoOrange, MetallicClassicGold, MetallicCream,
		MetallicDarkBeechwood, MetallicDarkBlue, MetallicDarkGreen, MetallicDarkIvory, MetallicDarkSilver,
		MetallicDesertRed, MetallicDiamondBlue, MetallicFormulaRed, MetallicFrostWhite, MetallicGarnetRed,
		MetallicGasolineBlueGreen, MetallicGoldenBrown, MetallicGracefulRed, MetallicGraphiteBlack,
		MetallicGreen, MetallicGunMetal, MetallicHarborBlue, MetallicLavaRed, MetallicLightBrown,
		MetallicLime, MetallicMarinerBlue, MetallicMidnightBlue, MetallicMidnightSilver, MetallicMossBrown,
		MetallicNauticalBlue, MetallicOliveGreen, MetallicOrange, MetallicPuebloBeige, MetallicPurple,
		MetallicPurpleBlue, MetallicRaceYellow, MetallicRacingGreen, MetallicRed, MetallicSaxonyBlue,
		MetallicSeaGreen, MetallicSecuricorGreen, MetallicShadowSilver, MetallicSilver,
		MetallicSpinnakerBlue, MetallicSteelGray, MetallicStoneSilver, MetallicStrawBeige,
		MetallicSunBleechedSand, MetallicSunriseOrange, MetallicSurfBlue, MetallicTaxiYellow,
		MetallicTorinoRed, MetallicUltraBlue, MetallicVermillionPink, MetallicWhite, MetallicYellowBird,
		MettalicBlackBlue, PureWhite
	}
}
