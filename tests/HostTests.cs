/*
 * Runs the built program under mono with a vehicle argument, pipes key names and frame counts to
 * its standard input, and turns each printed state line into a dictionary of field to value. Run
 * drives the process, States picks out the state lines, and Rgb and AssertNeonAndSmokeFrom check
 * colour fields against each other, so every test compares relations between fields and never
 * exact values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs the built program under Mono, as ScriptHookVDotNet's stand-in, with scripts/epic_color.ini beside it,
// types keys and frames into it and reads the vehicle it prints after each line. Colours are random: the rules are asserted.
public class HostTests {
	static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UltraSmothColorChanger.exe");
	/// <summary>
	/// Display name, vehicle kind and class number, the three arguments that make Host.Main put the
	/// player in a vehicle.
	/// </summary>
	const string Car = "ZENTORNO car 7";
	/// <summary>
	/// The neon field with all four lights on, joined with "+" in the order Describe lists them.
	/// </summary>
	const string NeonOn = "Left+Right+Front+Back";

	/// <summary>
	/// Closing standard input makes the host's ReadLine return null so the program ends, and all
	/// output is read before WaitForExit so a full pipe cannot stall the child. An empty vehicle
	/// string passes no extra arguments, which leaves the player on foot.
	/// </summary>
	static List<string> Run(string exe, string vehicle, params string[] lines) {
		var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + vehicle) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process program = Process.Start(start)) {
			program.StandardInput.Write(string.Join("\n", lines) + "\n");
			program.StandardInput.Close();
			string output = program.StandardOutput.ReadToEnd();
			program.WaitForExit();
			Assert.Equal(0, program.ExitCode);
			return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
		}
	}

	/// <summary>
	/// Notification and "unknown key" lines are dropped, so index i is the state printed after the
	/// i-th input line; "primary=Chrome" becomes the pair primary and Chrome.
	/// </summary>
	static List<Dictionary<string, string>> States(List<string> output) {
		return output.Where(line => line.StartsWith("primary=")).Select(line => line.Split(' ').Select(pair => pair.Split('=')).ToDictionary(pair => pair[0], pair => pair[1])).ToList();
	}

	static int[] Rgb(string colour) {
		return colour.Split(',').Select(int.Parse).ToArray();
	}

	/// <summary>
	/// Neon is 80% of the colour, truncated, and smoke is 120% capped at 255: a channel of 200
	/// gives neon 160 and smoke 240, and 250 gives 200 and 255.
	/// </summary>
	static void AssertNeonAndSmokeFrom(int[] colour, Dictionary<string, string> state) {
		int[] neon = Rgb(state["neon_color"]), smoke = Rgb(state["tire_smoke_color"]);
		for (int i = 0; i < 3; i++) {
			Assert.Equal((int)(colour[i] * 0.8f), neon[i]);
			Assert.Equal(Math.Min(255, (int)(colour[i] + colour[i] * 0.2f)), smoke[i]);
		}
	}

	[Fact]
	public void KeysAreReadFromEpicColorIni() {
		// A fresh temporary folder holds a copy of the program, so the ini written beside it is
		// seen by that copy only.
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(Path.Combine(dir, "scripts"));
		string exe = Path.Combine(dir, "UltraSmothColorChanger.exe");
		File.Copy(Exe, exe);
		// Spaces, tabs and a CRLF around the key check that the name is trimmed; with F5 mapped,
		// D7 paints nothing until F5 is pressed, and once the ini is deleted D7 paints again.
		File.WriteAllText(Path.Combine(dir, "scripts", "epic_color.ini"), "[keys]\n \trandom_rgb_color =\t F5 \t\r\n");
		List<Dictionary<string, string>> states = States(Run(exe, Car, "D7", "F5"));
		File.Delete(Path.Combine(dir, "scripts", "epic_color.ini"));
		Dictionary<string, string> withoutIni = States(Run(exe, Car, "D7"))[0];
		Directory.Delete(dir, true);
		Assert.Equal(NeonOn, withoutIni["neon"]);
		Assert.Equal("none", states[0]["custom_primary"]);
		Assert.Equal("off", states[0]["neon"]);
		Assert.NotEqual("none", states[1]["custom_primary"]);
		Assert.Equal(NeonOn, states[1]["neon"]);
	}

	[Fact]
	public void RandomStaticPaintClearsCustomColoursNeonAndFade() {
		// States index 2 is the one after D6, the press that also turns the fade off.
		List<string> output = Run(Exe, Car, "D7", "D9", "D6");
		Dictionary<string, string> state = States(output)[2];
		Assert.Equal("notification: Color Fade-Mode OFF", output.Last(line => line.StartsWith("notification")));
		Assert.Equal("none", state["custom_primary"]);
		Assert.Equal("none", state["custom_secondary"]);
		Assert.Equal(state["primary"], state["rim"]);
		Assert.Equal("off", state["neon"]);
		Assert.Equal("on", state["tire_smoke"]);
		Assert.Equal("255,255,255", state["tire_smoke_color"]);
	}

	[Fact]
	public void RandomStaticPaintCyclesMetallicMatteMetalChrome() {
		// Only presses two to four are checked, since the first press's finish is not asserted.
		List<string> primaries = States(Run(Exe, Car, "D6", "D6", "D6", "D6")).Select(state => state["primary"]).ToList();
		Assert.StartsWith("Matte", primaries[1]);
		Assert.StartsWith("Brushed", primaries[2]);
		Assert.Equal("Chrome", primaries[3]);
	}

	[Fact]
	public void RandomRgbPaintDerivesSecondaryNeonAndSmokeFromCustomPrimary() {
		Dictionary<string, string> state = States(Run(Exe, Car, "D7"))[0];
		int[] primary = Rgb(state["custom_primary"]);
		AssertNeonAndSmokeFrom(primary, state);
		// A channel of 100 gives 200 for the light variant or 50 for the dark one.
		string light = string.Join(",", primary.Select(c => Math.Min(255, c + 50 + c / 2)));
		string dark = string.Join(",", primary.Select(c => c / 2));
		Assert.Contains(state["custom_secondary"], new[] { light, dark });
		Assert.Equal(state["pearlescent"], state["rim"]);
		Assert.Equal(NeonOn, state["neon"]);
		Assert.Equal("on", state["tire_smoke"]);
	}

	[Fact]
	public void PearlescentPaintSetsSecondaryRimsNeonAndSmokeFromThePearl() {
		// The single frame draws the wheel lights, so light_color holds the pearl's RGB that neon
		// and smoke derive from.
		Dictionary<string, string> state = States(Run(Exe, Car, "D8", "1"))[1];
		Assert.Equal(state["pearlescent"], state["secondary"]);
		Assert.Equal(state["pearlescent"], state["rim"]);
		Assert.Equal("none", state["custom_secondary"]);
		Assert.Equal(NeonOn, state["neon"]);
		AssertNeonAndSmokeFrom(Rgb(state["light_color"]), state);
	}

	[Fact]
	public void ColourFadeMovesCustomPrimaryOneStepAtATimeUntilTurnedOff() {
		// Sixteen lines give states 0 to 15: D7, D9, twelve single frames, D9, then four frames
		// that must leave the colour where the second D9 stopped it.
		List<string> output = Run(Exe, Car, new[] { "D7", "D9" }.Concat(Enumerable.Repeat("1", 12)).Concat(new[] { "D9", "4" }).ToArray());
		Assert.Equal(new[] { "notification: Color Fade-Mode", "notification: Color Fade-Mode OFF" }, output.Where(line => line.StartsWith("notification")));
		List<int[]> primaries = States(output).Select(state => Rgb(state["custom_primary"])).ToList();
		for (int i = 1; i < primaries.Count; i++) {
			Assert.All(Enumerable.Range(0, 3), c => Assert.InRange(primaries[i][c] - primaries[i - 1][c], -1, 1));
		}
		Assert.NotEqual(primaries[1], primaries[13]);
		Assert.Equal(primaries[14], primaries[15]);
	}

	[Fact]
	public void DarkFadeAfterPearlescentStepsEverySixFramesAndLeavesSecondary() {
		// Five frames leave custom primary unset and the sixth sets it; thirty more frames still
		// leave custom secondary unset.
		List<Dictionary<string, string>> states = States(Run(Exe, Car, "D8", "D9", "5", "1", "30"));
		Assert.Equal("none", states[2]["custom_primary"]);
		Assert.NotEqual("none", states[3]["custom_primary"]);
		Assert.Equal("none", states[4]["custom_secondary"]);
	}

	[Theory]
	[InlineData(Car, 12)]
	[InlineData("MARSHALL car 9", 5)]
	[InlineData("BLAZER quadbike 9", 9)]
	[InlineData("BATI bike 8", 5)]
	public void GlowingWheelsDrawLightsInOneColourByVehicleKindUntilStaticPaint(string vehicle, int lights) {
		// Lights are cleared before every frame, so states[1] counts one frame of glow and
		// states[3] one frame after D6.
		List<Dictionary<string, string>> states = States(Run(Exe, vehicle, "D7", "1", "D6", "1"));
		Assert.Equal(lights.ToString(), states[1]["lights"]);
		Assert.DoesNotContain(";", states[1]["light_color"]);
		Assert.Equal("0", states[3]["lights"]);
	}

	[Theory]
	[InlineData("FUGITIVE car 1", 0.315, 0.335)]
	[InlineData("BLISTA car 0", 0.29, 0.31)]
	[InlineData("BJXL car 2", 0.34, 0.36)]
	[InlineData("SCHAFTER2 car 4", 0.28, 0.3)]
	[InlineData("SANDKING car 2", 0.505, 0.525)]
	[InlineData("SLAMVAN car 5", 0.34, 0.39)]
	public void CarWheelLightSizeFollowsClassThenModel(string vehicle, double front, double rear) {
		// The first and twelfth drawn lights are compared to the front and rear sizes after
		// rounding to three decimals.
		float[] ranges = States(Run(Exe, vehicle, "D7", "1"))[1]["light_ranges"].Split(';').Select(r => float.Parse(r, CultureInfo.InvariantCulture)).ToArray();
		Assert.Equal(front, ranges[0], 3);
		Assert.Equal(rear, ranges[11], 3);
	}

	[Fact]
	public void OnFootKeysAndFramesChangeNothing() {
		// With no vehicle every input line prints only "on foot", including the frame count.
		Assert.Equal(Enumerable.Repeat("on foot", 5), Run(Exe, "", "D6", "D7", "D8", "D9", "3"));
	}
}
