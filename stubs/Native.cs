// Stand-in for GTA V with ScriptHookVDotNet v2: namespace GTA.Native, the natives that src/scripts calls.
// Mod kits are the game's own to show, so that call changes nothing here.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA.Native {
	public enum Hash {
		GET_RANDOM_INT_IN_RANGE, GET_VEHICLE_CLASS, GET_ENTITY_BONE_INDEX_BY_NAME, GET_WORLD_POSITION_OF_ENTITY_BONE,
		COS, DRAW_LIGHT_WITH_RANGE, SET_VEHICLE_MOD_KIT
	}

	public class InputArgument {
		internal readonly object Value;

		InputArgument(object value) {
			Value = value;
		}

		public static implicit operator InputArgument(int value) { return new InputArgument(value); }
		public static implicit operator InputArgument(float value) { return new InputArgument(value); }
		public static implicit operator InputArgument(string value) { return new InputArgument(value); }
		public static implicit operator InputArgument(Entity value) { return new InputArgument(value); }
	}

	public static class Function {
		static readonly Random random = new Random();
		// The lights drawn since the host last cleared them: x, y, z, red, green, blue, range, intensity.
		internal static readonly List<object[]> DrawnLights = new List<object[]>();

		public static void Call(Hash hash, params InputArgument[] arguments) {
			Call<object>(hash, arguments);
		}

		public static T Call<T>(Hash hash, params InputArgument[] arguments) {
			object[] a = Array.ConvertAll(arguments, argument => argument.Value);
			switch (hash) {
				case Hash.GET_RANDOM_INT_IN_RANGE:
					return (T)(object)random.Next((int)a[0], (int)a[1]);
				case Hash.GET_VEHICLE_CLASS:
					return (T)(object)((Vehicle)a[0]).ClassNumber;
				case Hash.GET_ENTITY_BONE_INDEX_BY_NAME:
					return (T)(object)Array.IndexOf(Vehicle.Bones, (string)a[1]);
				case Hash.GET_WORLD_POSITION_OF_ENTITY_BONE:
					int bone = (int)a[1];
					Vector3 position = ((Vehicle)a[0]).Position;
					return (T)(object)(bone < 0 ? position : position + Vehicle.BoneOffsets[bone]);
				case Hash.COS:
					return (T)(object)(float)System.Math.Cos((float)a[0] * System.Math.PI / 180);
				case Hash.DRAW_LIGHT_WITH_RANGE:
					// The light is only recorded here for the host to print, and nothing is drawn,
					// unlike the game, where this native draws a light.
					DrawnLights.Add(a);
					break;
			}
			return default(T);
		}
	}
}
