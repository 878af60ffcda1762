// Stand-in for ScriptHookVDotNet's part in GTA V: puts the player in the vehicle named on the command line
// (display name, car / bike / quadbike, vehicle class number) or on foot, creates the script, then reads lines:
// a key name (D6, F5 ...) presses that key, a whole number runs that many frames. After each line it prints the vehicle.
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Native;

public static class Host {
	public static void Main(string[] args) {
		if (args.Length == 3) {
			Game.Player.Character.CurrentVehicle = new Vehicle { DisplayName = args[0], ClassNumber = int.Parse(args[2]),
				Model = new Model { IsCar = args[1] == "car", IsBike = args[1] == "bike", IsQuadbike = args[1] == "quadbike" } };
		}
		Script script = new UltraSmothColorChanger();
		string line;
		while ((line = Console.ReadLine()) != null) {
			int frames;
			Keys key;
			if (int.TryParse(line, out frames)) {
				for (int i = 0; i < frames; i++) {
					Function.DrawnLights.Clear();
					script.RaiseTick();
				}
			} else if (Enum.TryParse(line.Trim(), true, out key)) {
				script.Press(key);
			} else {
				Console.WriteLine("unknown key: " + line);
			}
			Console.WriteLine(Describe(Game.Player.Character.CurrentVehicle));
		}
	}

	static string Describe(Vehicle v) {
		if (v == null) {
			return "on foot";
		}
		string neon = string.Join("+", Enum.GetValues(typeof(VehicleNeonLight)).Cast<VehicleNeonLight>().Where(v.IsNeonLightsOn));
		var lights = Function.DrawnLights;
		return "primary=" + v.PrimaryColor + " secondary=" + v.SecondaryColor + " pearlescent=" + v.PearlescentColor + " rim=" + v.RimColor
			+ " custom_primary=" + Rgb(v.CustomPrimaryColor) + " custom_secondary=" + Rgb(v.CustomSecondaryColor)
			+ " neon=" + (neon == "" ? "off" : neon) + " neon_color=" + Rgb(v.NeonLightsColor)
			+ " tire_smoke=" + (v.IsToggleModOn(VehicleToggleMod.TireSmoke) ? "on" : "off") + " tire_smoke_color=" + Rgb(v.TireSmokeColor)
			+ " lights=" + lights.Count
			+ " light_color=" + string.Join(";", lights.Select(l => l[3] + "," + l[4] + "," + l[5]).Distinct())
			+ " light_ranges=" + string.Join(";", lights.Select(l => ((float)l[6]).ToString(CultureInfo.InvariantCulture)));
	}

	static string Rgb(System.Drawing.Color c) {
		return c.IsEmpty ? "none" : c.R + "," + c.G + "," + c.B;
	}
}
