/*
 * Recolors the player's current vehicle when keys are pressed and can animate its paint, tire
 * smoke, neon and wheel glow frame by frame. The first key down reads the four key bindings from
 * an ini file. Key up then runs one of four actions: a random stock paint, a random custom RGB
 * paint with neon, a pearlescent-driven dark mode, or toggling the fade. onTick draws coloured
 * lights around the wheel bones while glowing_w is set. While fade_mode is on, onTick also steps
 * the custom primary colour one unit per channel toward a random target. smoke_c is the shared
 * colour source: farbe_perl sets it, smoke_calc_perl copies it into smoke_r/g/b, and the wheel
 * lights draw with it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GTA;
using GTA.Native;
using GTA.Math;

public class UltraSmothColorChanger : Script {
	/// <summary>
	/// Default bindings for the four actions are the digit keys 6 to 9. The ini file can replace
	/// them on the first key down.
	/// </summary>
	Keys random_static_color = Keys.D6;
	Keys random_rgb_color = Keys.D7;
	Keys pure_perl_color = Keys.D8;
	Keys color_fade = Keys.D9;
	/// <summary>
	/// Set once the ini file has been processed, so the file is read at most once per session. It
	/// stays false if parsing throws, which makes the next key down try again.
	/// </summary>
	bool key_load = false;

	

	float msg_txt = 0.25F;
	int txt_dist_v = 16;
	int txt_hohe = 150;
	/// <summary>
	/// Counts ticks while fading. A colour step runs when it reaches counter_max (2), or
	/// counter_max_dark (6) in dark fade, so a dark fade moves at one third of the speed.
	/// </summary>
	int counter = 0;
	int counter_max = 2;
	int counter_max_dark = 6;
	/// <summary>
	/// Channel values the fade is moving toward. A new set is drawn each time the current colour
	/// arrives within one unit of them.
	/// </summary>
	int target_r = 0;
	int target_g = 0;
	int target_b = 0;
	/// <summary>
	/// Set by the pure_perl key. It caps new fade targets at perl_rnd_factor, slows the step rate,
	/// leaves the secondary colour alone and takes tire smoke from smoke_r/g/b instead of t_r/g/b.
	/// </summary>
	bool dark_fade = false;
	/// <summary>
	/// Upper bound passed to the random draw for dark fade targets, in place of 255, which keeps
	/// every target channel low.
	/// </summary>
	int perl_rnd_factor = 62;
	/// <summary>
	/// Flipped on every fade step. Smoke and neon are refreshed only while it is true, so they
	/// change on every other step.
	/// </summary>
	bool second_fade = false;
	/// <summary>
	/// 0 means off and 1 means fading. The toggle key only moves it between these two values, and
	/// new targets are drawn only when it equals 1.
	/// </summary>
	int fade_mode = 0;
	/// <summary>
	/// The colour currently shown as the custom primary. The fade moves it and the random RGB key
	/// sets it. It is also the source for smoke_calc_prime.
	/// </summary>
	int t_r = 0;
	int t_g = 0;
	int t_b = 0;
	/// <summary>
	/// Thresholds for the reroll loops: a draw with red above 150, green below 120 and blue above
	/// 136 is drawn again, at most twice.
	/// </summary>
	int avoid_pink_r = 150;
	int avoid_pink_g = 120;
	int avoid_pink_b = 136;
	/// <summary>
	/// 0 gives a lighter secondary colour (t + 50 + t/2, capped at 255). Any other value gives half
	/// of t.
	/// </summary>
	int secondary_shade = 0;
	/// <summary>
	/// Colour of every wheel and underbody light drawn in onTick, and the input to smoke_calc_perl.
	/// farbe_perl overwrites it and the static key sets it to white.
	/// </summary>
	Color smoke_c = Color.Yellow;
	/// <summary>
	/// Output of smoke_calc_perl and smoke_calc_prime. It feeds the neon colour and, in dark fade,
	/// the tire smoke.
	/// </summary>
	int smoke_r = 0;
	int smoke_g = 200;
	int smoke_b = 200;
	/// <summary>
	/// Neon uses 80% of each channel, for example 200 becomes 160.
	/// </summary>
	float neon_perc = 0.8f;
	/// <summary>
	/// Tire smoke is raised by 20% in smoke_perc_c, for example 200 becomes 240.
	/// </summary>
	float smoke_perc = 0.2f;
	/// <summary>
	/// The index farbe_perl drew last. It selects both the pearlescent colour and smoke_c.
	/// </summary>
	int perl_index = 0;
	/// <summary>
	/// Chooses the smoke source during fade steps. True takes smoke_c through smoke_calc_perl;
	/// false takes the fading colour through smoke_calc_prime.
	/// </summary>
	bool smoke_color_perl = true;
	/// <summary>
	/// Paint family for farbe_lack. The static key cycles it 0, 1, 2, 3, 0.
	/// </summary>
	int material = 0;
	float runde_x = 0;
	float runde_y = 0;
	float runde_z = 0;
	int bone = 0;
	/// <summary>
	/// Turns the per-tick wheel lights on. The random RGB and pure perl keys set it; the static key
	/// clears it.
	/// </summary>
	bool glowing_w = false;
	/// <summary>
	/// Pearlescent colour to avoid repeating. It is only updated when a repeat was caught and a
	/// second draw was made.
	/// </summary>
	VehicleColor last_perl = VehicleColor.MetallicBrightBlue;

	/// <summary>
	/// Hooks the three handlers into the script host. Tick runs the per-frame lights and fade,
	/// KeyDown loads bindings, and KeyUp performs the actions.
	/// </summary>
	public UltraSmothColorChanger() {
	
		this.Tick += onTick;
		this.KeyUp += onKeyUp;
		this.KeyDown += onKeyDown;

	}



	/// <summary>
	/// Runs on every key down but only does work until key_load is set. Because key down comes
	/// before key up, the first press is already matched against the loaded bindings.
	/// </summary>
	private void onKeyDown(object sender, KeyEventArgs e) {
		if (key_load == false) {
			// The file is expected as scripts/epic_color.ini under the game's startup folder. If
			// it is missing, the array is empty, the defaults stay and key_load is still set.
			string ini_file = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "scripts", "epic_color.ini");
			string[] ini_values = System.IO.File.Exists(ini_file) ? System.IO.File.ReadAllLines(ini_file) : new string[0];
			string[] split;
			char delimiter = '=';
			foreach (var line in ini_values)
			{
				// Lines without '=' have fewer than two parts and are skipped. Anything after a
				// second '=' is ignored.
				split = line.Split(delimiter);
				if (split.Length < 2) {
					continue;
				}
				// Removes every space, tab and line-break character, not only the leading ones.
				// For example " color_fade = F5 " becomes key "color_fade" and value "F5".
				split[0] = split[0].TrimStart(" ".ToCharArray());
				split[1]  = split[1].TrimStart(" ".ToCharArray());
				split[0] = split[0].Replace(" ",string.Empty);
				split[0] = split[0].Replace("\t",string.Empty);
				split[0] = split[0].Replace("\n",string.Empty);
				split[0] = split[0].Replace("\r",string.Empty);
				split[1] = split[1].Replace(" ",string.Empty);
				split[1] = split[1].Replace("\t",string.Empty);
				split[1] = split[1].Replace("\n",string.Empty);
				split[1] = split[1].Replace("\r",string.Empty);

				// Names are matched exactly and case-sensitively after stripping. Unknown names
				// are ignored, and a repeated name lets the later line win.
				if(split[0] == "random_static_color"){
					// Enum.Parse ignores case, so "d6" maps to Keys.D6. It also accepts numeric
					// strings. A value that is not a Keys name throws before key_load is set.
					random_static_color = (Keys)Enum.Parse(typeof(Keys), split[1], true);
				}
				if(split[0] == "random_rgb_color"){
					random_rgb_color = (Keys)Enum.Parse(typeof(Keys), split[1], true);
				}
				if(split[0] == "pure_perl_color"){
					pure_perl_color = (Keys)Enum.Parse(typeof(Keys), split[1], true);
				}
				if(split[0] == "color_fade"){
					color_fade = (Keys)Enum.Parse(typeof(Keys), split[1], true);
				}
				
			}			
			key_load = true;			
		
		}
	}

	/// <summary>
	/// Each frame, this draws the glow lights when enabled, then advances the fade and refreshes
	/// smoke and neon when their tick counters line up.
	/// </summary>
	public void onTick(object sender, EventArgs e) {
		// Lights are drawn only from a vehicle and only while glowing_w is set. Draw calls last a
		// single frame, so they have to be repeated every tick.
		if (Game.Player.Character.IsInVehicle() && glowing_w == true) {
			// The cosine of the rotation's Y component scales the vertical part of every light
			// offset below.
			Vector3 veh_rot = Game.Player.Character.CurrentVehicle.Rotation;
			float rot_y = veh_rot.Y;
			// tire_h goes into the range slot of DRAW_LIGHT_WITH_RANGE and d_s into its intensity
			// slot. tire_v is the sideways offset from each wheel bone, tire_h2 the extra offset
			// for rear wheels, and x_d the extra range for rear lights.
			float tire_h = 0.315F;
			float tire_v = 0.18F;
			float tire_h2 = 0.05F;
			float x_d = 0.02F;
			float d_s = 20;
			
			// Class numbers adjust the defaults first. Every later name check runs afterwards and
			// overrides them.
			if (Function.Call<int>(Hash.GET_VEHICLE_CLASS, Game.Player.Character.CurrentVehicle) == 0) {
				tire_h = 0.29F;
			}
			if (Function.Call<int>(Hash.GET_VEHICLE_CLASS, Game.Player.Character.CurrentVehicle) == 4) {
				tire_h = 0.28F;
			}
			if (Function.Call<int>(Hash.GET_VEHICLE_CLASS, Game.Player.Character.CurrentVehicle) == 2) {
				tire_h = 0.34F;
				tire_v = 0.23F;

			}
			if (Game.Player.Character.CurrentVehicle.DisplayName == "SURFER" || Game.Player.Character.CurrentVehicle.DisplayName == "PANTO" || Game.Player.Character.CurrentVehicle.DisplayName == "FUTO") {
				tire_h = 0.25F;
				tire_v = 0.17F;
			}
			// The name blocks are checked in order and the last match wins. TAMPA also appears in
			// the next block, so it ends up with 0.37 and 0.24.
			if (Game.Player.Character.CurrentVehicle.DisplayName == "PRIMO2" || Game.Player.Character.CurrentVehicle.DisplayName == "MANANA" || Game.Player.Character.CurrentVehicle.DisplayName == "ASEA" || Game.Player.Character.CurrentVehicle.DisplayName == "EMPEROR" || Game.Player.Character.CurrentVehicle.DisplayName == "GLENDALE" || Game.Player.Character.CurrentVehicle.DisplayName == "INGOT" || Game.Player.Character.CurrentVehicle.DisplayName == "PREMIER" || Game.Player.Character.CurrentVehicle.DisplayName == "ROMERO" || Game.Player.Character.CurrentVehicle.DisplayName == "STRETCH" || Game.Player.Character.CurrentVehicle.DisplayName == "WASHINGT" || Game.Player.Character.CurrentVehicle.DisplayName == "BLISTA2" || Game.Player.Character.CurrentVehicle.DisplayName == "TAMPA") {
				tire_h = 0.29F;
				tire_v = 0.16F;

			}
			if (Game.Player.Character.CurrentVehicle.DisplayName == "DUBSTA3" || Game.Player.Character.CurrentVehicle.DisplayName == "BALLER" || Game.Player.Character.CurrentVehicle.DisplayName == "TAMPA" || Game.Player.Character.CurrentVehicle.DisplayName == "SERRANO") {
				tire_h = 0.37F;
				tire_v = 0.24F;
			}
			if (Game.Player.Character.CurrentVehicle.DisplayName == "SANDKING" || Game.Player.Character.CurrentVehicle.DisplayName == "GUARDIAN" || Game.Player.Character.CurrentVehicle.DisplayName == "DLOADER" || Game.Player.Character.CurrentVehicle.DisplayName == "SANDKIN2" || Game.Player.Character.CurrentVehicle.DisplayName == "PATRIOT" || Game.Player.Character.CurrentVehicle.DisplayName == "INSURGENT2") {
				tire_h = 0.505F;
				tire_v = 0.26F;
			}
			// Setting tire_h2 to 0.05 repeats the default. Only x_d actually changes here,
			// widening the rear light range to tire_h + 0.05.
			if (Game.Player.Character.CurrentVehicle.DisplayName == "SLAMVAN2" || Game.Player.Character.CurrentVehicle.DisplayName == "SLAMVAN" || Game.Player.Character.CurrentVehicle.DisplayName == "BTYPE2") {
				tire_h = 0.34F;
				tire_v = 0.19F;
				tire_h2 = 0.05F;
				x_d = 0.05F;
			}
			if (Game.Player.Character.CurrentVehicle.DisplayName == "ZENTORNO") {
				tire_h = 0.325F;
				tire_v = 0.2F;
				tire_h2 = 0.05F;
				x_d = 0.02F;
			}
			// General car path. MARSHALL and MONSTER are excluded because they get the larger
			// offsets in the branch below.
			if (Game.Player.Character.CurrentVehicle.Model.IsCar && Game.Player.Character.CurrentVehicle.DisplayName != "MARSHALL" && Game.Player.Character.CurrentVehicle.DisplayName != "MONSTER") {
				// Bone position plus a sideways and an up offset. With tire_v 0.18 and a cosine of
				// 1, the left front light sits 0.18 to the left and 0.18 up. The right side uses
				// the opposite signs, giving 0.18 right and 0.18 down.
				Vector3 wheelpos_la = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_ra = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rf")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				// The second front pair uses tire_v - 0.25. With the default 0.18 this is -0.07,
				// which flips the offset so the light sits 0.07 toward the car's right side and
				// 0.07 lower than the bone.
				Vector3 wheelpos_la2 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * -(tire_v - 0.25F) + (Game.Player.Character.CurrentVehicle.UpVector * ((tire_v - 0.25F) * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_ra2 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rf")) + Game.Player.Character.CurrentVehicle.RightVector * (tire_v - 0.25F) + (Game.Player.Character.CurrentVehicle.UpVector * -((tire_v - 0.25F) * Function.Call<float>(Hash.COS, rot_y))));
				// The lm1 to lm3 and rm1 to rm3 bones are the middle axles of multi-axle vehicles.
				// They are queried for every car.
				Vector3 wheelpos_lb = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lm1")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rm1")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_lb2 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lm2")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb2 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rm2")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_lb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lm3")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rm3")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				// Named lb4 but anchored on the right rear bone with a rightward offset of tire_v
				// + tire_h2, 0.23 by default. rb4 below mirrors it on the left rear.
				Vector3 wheelpos_lb4 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rr")) + Game.Player.Character.CurrentVehicle.RightVector * (tire_v + tire_h2) + (Game.Player.Character.CurrentVehicle.UpVector * -((tire_v + tire_h2) * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb4 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lr")) + Game.Player.Character.CurrentVehicle.RightVector * -(tire_v + tire_h2) + (Game.Player.Character.CurrentVehicle.UpVector * ((tire_v + tire_h2) * Function.Call<float>(Hash.COS, rot_y))));
				
				// Every light uses smoke_c, so the glow follows the last pearlescent pick, or
				// white after the static key.
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_ra.X, wheelpos_ra.Y, wheelpos_ra.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_la.X, wheelpos_la.Y, wheelpos_la.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_ra2.X, wheelpos_ra2.Y, wheelpos_ra2.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_la2.X, wheelpos_la2.Y, wheelpos_la2.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb.X, wheelpos_lb.Y, wheelpos_lb.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb.X, wheelpos_rb.Y, wheelpos_rb.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb2.X, wheelpos_lb2.Y, wheelpos_lb2.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb2.X, wheelpos_rb2.Y, wheelpos_rb2.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb3.X, wheelpos_lb3.Y, wheelpos_lb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb3.X, wheelpos_rb3.Y, wheelpos_rb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				// Rear lights get a range of tire_h + x_d, for example 0.315 + 0.02 = 0.335 with
				// the defaults.
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb4.X, wheelpos_lb4.Y, wheelpos_lb4.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h + x_d), d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb4.X, wheelpos_rb4.Y, wheelpos_rb4.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h + x_d), d_s);
			}
			// Large-wheeled models get wider offsets, only four wheel lights, and one extra light
			// under the body.
			if (Game.Player.Character.CurrentVehicle.DisplayName == "MARSHALL" || Game.Player.Character.CurrentVehicle.DisplayName == "MONSTER") {
				tire_h = 0.73F;
				tire_v = 0.55F;
				Vector3 wheelpos_la = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_ra = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rf")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rr")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_lb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lr")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));

				// Bone index 0 moved 0.6 down along the vehicle's up vector gives a point under
				// the body. It is lit with range 2.19 (tire_h * 3) and intensity 15.
				Vector3 special_point = Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, 0) - (Game.Player.Character.CurrentVehicle.UpVector * 0.6F);

				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, special_point.X, special_point.Y, special_point.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h * 3), 15F);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_ra.X, wheelpos_ra.Y, wheelpos_ra.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_la.X, wheelpos_la.Y, wheelpos_la.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb3.X, wheelpos_rb3.Y, wheelpos_rb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb3.X, wheelpos_lb3.Y, wheelpos_lb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
			}
			// Quad bikes get four wheel lights, an inner front pair at tire_v - 0.2 (-0.03, so
			// just across the bone), an underbody light and two lights 0.4 ahead of the headlight
			// bones.
			if (Game.Player.Character.CurrentVehicle.Model.IsQuadbike == true) {
				tire_h = 0.23F;
				tire_v = 0.17F;
				Vector3 wheelpos_la = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_ra = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rf")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_la2 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * -(tire_v - 0.2F) + (Game.Player.Character.CurrentVehicle.UpVector * ((tire_v - 0.2F) * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_ra2 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rf")) + Game.Player.Character.CurrentVehicle.RightVector * (tire_v - 0.2F) + (Game.Player.Character.CurrentVehicle.UpVector * -((tire_v - 0.2F) * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_rr")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_lb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lr")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_la.X, wheelpos_la.Y, wheelpos_la.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_ra.X, wheelpos_ra.Y, wheelpos_ra.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_la2.X, wheelpos_la2.Y, wheelpos_la2.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_ra2.X, wheelpos_ra2.Y, wheelpos_ra2.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb3.X, wheelpos_rb3.Y, wheelpos_rb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb3.X, wheelpos_lb3.Y, wheelpos_lb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);

				Vector3 special_point = Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, 0) - (Game.Player.Character.CurrentVehicle.UpVector * 0.4F);

				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, special_point.X, special_point.Y, special_point.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h * 3), 5F);
				Vector3 headlight_point_l = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "headlight_l")) + Game.Player.Character.CurrentVehicle.ForwardVector * 0.4F);
				Vector3 headlight_point_r = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "headlight_r")) + Game.Player.Character.CurrentVehicle.ForwardVector * 0.4F);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, headlight_point_l.X, headlight_point_l.Y, headlight_point_l.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h * 3), 5F);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, headlight_point_r.X, headlight_point_r.Y, headlight_point_r.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h * 3), 5F);

			}
			// Bikes have a single wheel per axle. Both front lights use wheel_lf and both rear
			// lights use wheel_lr, 0.05 to either side.
			if (Game.Player.Character.CurrentVehicle.Model.IsBike == true) {
				tire_h = 0.23F;
				tire_v = 0.05F;
				Vector3 wheelpos_la = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_ra = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lf")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_lb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lr")) + Game.Player.Character.CurrentVehicle.RightVector * -tire_v + (Game.Player.Character.CurrentVehicle.UpVector * (tire_v * Function.Call<float>(Hash.COS, rot_y))));
				Vector3 wheelpos_rb3 = (Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, Game.Player.Character.CurrentVehicle, "wheel_lr")) + Game.Player.Character.CurrentVehicle.RightVector * tire_v + (Game.Player.Character.CurrentVehicle.UpVector * -(tire_v * Function.Call<float>(Hash.COS, rot_y))));
				
				// The underbody point sits 0.3 down, lit with range 0.69 (0.23 * 3) and intensity
				// 5.
				Vector3 special_point = Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, Game.Player.Character.CurrentVehicle, 0) - (Game.Player.Character.CurrentVehicle.UpVector * 0.3F);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, special_point.X, special_point.Y, special_point.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, (tire_h * 3), 5F);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_la.X, wheelpos_la.Y, wheelpos_la.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_ra.X, wheelpos_ra.Y, wheelpos_ra.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_lb3.X, wheelpos_lb3.Y, wheelpos_lb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
				Function.Call(Hash.DRAW_LIGHT_WITH_RANGE, wheelpos_rb3.X, wheelpos_rb3.Y, wheelpos_rb3.Z, (int)smoke_c.R, (int)smoke_c.G, (int)smoke_c.B, tire_h, d_s);
			}
		}
		
		// The counter only advances while fading. Outside a vehicle it keeps growing without a
		// reset, and the next tick in a vehicle takes a step at once.
		if (fade_mode >= 1) {
			counter++;
		}
		// Step condition. With the normal max of 2, a step runs every second tick; in dark fade it
		// runs every sixth.
		if (fade_mode >= 1 && ((counter >= counter_max && dark_fade != true) || (counter >= counter_max_dark && dark_fade == true)) && Game.Player.Character.IsInVehicle()) {
			counter = 0;
			if (second_fade != true) {
				second_fade = true;
			} else {
				second_fade = false;
			}
			if (Game.Player.Character.IsInVehicle() || Game.Player.Character.IsOnBike) {
				// fade_v moves each channel by 1 per step. fade_n = 2 makes the arrival test
				// accept channels within one unit of the target.
				int fade_v = 1;
				int fade_n = 1+fade_v;
				int fade_rnd = 255;
				if (dark_fade == true) {
					fade_rnd = perl_rnd_factor;
				}

				// Each channel moves at most one unit toward its target per step. An increment can
				// never make the later decrement fire, because a channel only rises while it is
				// below the target.
				if (t_r < target_r) {
					t_r += fade_v;
				}
				if (t_g < target_g) {
					t_g += fade_v;
				}
				if (t_b < target_b) {
					t_b += fade_v;
				}
				if (t_r > target_r) {
					t_r -= fade_v;
				}
				if (t_g > target_g) {
					t_g -= fade_v;
				}
				if (t_b > target_b) {
					t_b -= fade_v;
				}
				// Arrival means all three channels are within one unit of their targets. For
				// example, t (100, 50, 49) against target (100, 50, 50) counts as arrived and
				// triggers a new draw.
				if (t_r < target_r + fade_n && t_r > target_r - fade_n && t_g < target_g + fade_n && t_g > target_g - fade_n && t_b < target_b + fade_n && t_b > target_b - fade_n && fade_mode == 1) {
					target_r = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
					target_g = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
					target_b = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
					int tries = 0;
					int max_tries = 2;
					// Reroll for the colour band set by avoid_pink_*. For example, (200, 100, 180)
					// is drawn again. After two rerolls the result is kept even if it still falls
					// in the band.
					while ((target_r > avoid_pink_r && target_g < avoid_pink_g && target_b > avoid_pink_b && tries < max_tries)) {
						target_r = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
						target_g = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
						target_b = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
						tries++;
					}
				}
				// The custom primary is rewritten every step with full alpha.
				Game.Player.Character.CurrentVehicle.CustomPrimaryColor = Color.FromArgb(255, t_r, t_g, t_b);
				if (smoke_color_perl == true) {
					smoke_calc_perl();
				} else {
					smoke_calc_prime();
				}
				// In dark fade the secondary colour is left as the pearlescent colour set by the
				// pure perl key.
				if (!dark_fade) {
					
					if (secondary_shade == 0) {
						// Lighter shade: t + 50 + t/2 using integer division. t = 100 gives 200; t
						// = 150 gives 275, capped to 255.
						int h_r = t_r + 50 + ((t_r / 2));
						int h_g = t_g + 50 + ((t_g / 2));
						int h_b = t_b + 50 + ((t_b / 2));
						if (h_r > 255) {
							h_r = 255;
						}
						if (h_g > 255) {
							h_g = 255;
						}
						if (h_b > 255) {
							h_b = 255;
						}
						Game.Player.Character.CurrentVehicle.CustomSecondaryColor = Color.FromArgb(255, h_r, h_g, h_b);
					} else {
						// Darker shade: each channel is halved by integer division, so 101 becomes
						// 50.
						Game.Player.Character.CurrentVehicle.CustomSecondaryColor = Color.FromArgb(255, (t_r / 2), (t_g / 2), (t_b / 2));
					}
					
				}
			}
		}
		// Runs on the tick right after a step reset the counter, and only when second_fade is
		// true. That means once every two steps.
		if (counter == 1 && fade_mode >= 1 && second_fade == true && Game.Player.Character.IsInVehicle()) {
			if (dark_fade) {
				// Dark fade takes its smoke from the palette colour, brightened 20%. For example,
				// a channel of 100 becomes 120.
				Game.Player.Character.CurrentVehicle.TireSmokeColor = Color.FromArgb(255, smoke_perc_c(smoke_r), smoke_perc_c(smoke_g), smoke_perc_c(smoke_b));
			} else {
				Game.Player.Character.CurrentVehicle.TireSmokeColor = Color.FromArgb(255, smoke_perc_c(t_r), smoke_perc_c(t_g), smoke_perc_c(t_b));
			}
			// Neon is 80% of smoke_r/g/b. In prime mode those equal the fading colour, and in perl
			// mode they equal smoke_c.
			Game.Player.Character.CurrentVehicle.NeonLightsColor = Color.FromArgb(255, (int)(smoke_r * neon_perc), (int)(smoke_g * neon_perc), (int)(smoke_b * neon_perc));
		}
	}

	/// <summary>
	/// Every action needs the player in a vehicle. Each binding is checked separately, so one key
	/// bound to several actions runs all of them in this order.
	/// </summary>
	private void onKeyUp(object sender, KeyEventArgs e) {
		// Toggles fading. Turning it on keeps the current t_r/g/b as the start point, so the fade
		// begins from the last colour set, or from black if none was set yet.
		if (e.KeyCode == color_fade && Game.Player.Character.IsInVehicle()) {
			if (fade_mode >= 1) {
				fade_mode = 0;
				UI.Notify("Color Fade-Mode OFF");
			} else {
				// Resetting second_fade puts the smoke and neon refresh in a known phase for the
				// new fade.
				second_fade = false;
				int fade_rnd = 255;
				if (dark_fade == true) {
					fade_rnd = perl_rnd_factor;
				}
				target_r = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
				target_g = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
				target_b = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
				int tries = 0;
				int max_tries = 2;
				while ((target_r > avoid_pink_r && target_g < avoid_pink_g && target_b > avoid_pink_b && tries < max_tries)) {
					target_r = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
					target_g = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
					target_b = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, fade_rnd);
					tries++;
				}
				// fade_mode is 0 here, so this always produces 1 and the notice is always shown.
				fade_mode++;
				if (fade_mode == 1) {
					UI.Notify("Color Fade-Mode");
				}
			}
		}
		// Stock paint path. It stops the glow, the dark mode and any fade, so the tick loop no
		// longer overwrites the colours.
		if (e.KeyCode == random_static_color && Game.Player.Character.IsInVehicle()) {
			dark_fade = false;
			glowing_w = false;
			if (fade_mode >= 1) {
				fade_mode = 0;
				UI.Notify("Color Fade-Mode OFF");
			}
			// Custom RGB colours are cleared first so the stock palette colours set next take
			// effect.
			Game.Player.Character.CurrentVehicle.ClearCustomPrimaryColor();
			Game.Player.Character.CurrentVehicle.ClearCustomSecondaryColor();
			Game.Player.Character.CurrentVehicle.PrimaryColor = farbe_lack();
			// The primary colour's family cycles with each press. If material was 1, it becomes 2
			// and the primary comes from farbe_metal.
			material++;
			if (material >= 4) {
				material = 0;
			}
			int save_m = material;
			// The secondary colour uses a temporary random family from GET_RANDOM_INT_IN_RANGE(0,
			// 3). The saved value is restored afterwards, so the primary's cycle is unaffected.
			material = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 3);
			Game.Player.Character.CurrentVehicle.SecondaryColor = farbe_lack();
			material = save_m;
			Game.Player.Character.CurrentVehicle.RimColor = Game.Player.Character.CurrentVehicle.PrimaryColor;
			// farbe_perl also sets smoke_c. If the pick matches last_perl it draws once more,
			// which can still give the same colour.
			Game.Player.Character.CurrentVehicle.PearlescentColor = farbe_perl();
			if (Game.Player.Character.CurrentVehicle.PearlescentColor == last_perl) {
				Game.Player.Character.CurrentVehicle.PearlescentColor = farbe_perl();
				last_perl = Game.Player.Character.CurrentVehicle.PearlescentColor;
			}
			// Mod kit 0 is set before the tire smoke mod is toggled, so the mod and the smoke
			// colour below apply.
			Function.Call(Hash.SET_VEHICLE_MOD_KIT, Game.Player.Character.CurrentVehicle.Handle, 0);
			if (Game.Player.Character.CurrentVehicle.IsToggleModOn(VehicleToggleMod.TireSmoke) == false) {
				Game.Player.Character.CurrentVehicle.ToggleMod(VehicleToggleMod.TireSmoke, true);
			}
			// The back neon is used as the indicator for all four sides. If it is on, every side
			// is switched off.
			if (Game.Player.Character.CurrentVehicle.IsNeonLightsOn(VehicleNeonLight.Back) == true) {
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Back, false);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Front, false);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Left, false);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Right, false);
			}
			// Smoke is reset to white, overriding the colour farbe_perl just stored.
			// smoke_calc_perl copies it into smoke_r/g/b for later fades.
			smoke_c = Color.White;
			smoke_calc_perl();
			Game.Player.Character.CurrentVehicle.TireSmokeColor = Color.FromArgb(255, smoke_c.R, smoke_c.G, smoke_c.B);
		}
		// Random custom RGB path with glow and neon. Fade mode is not stopped, so an active fade
		// continues from this new colour.
		if (e.KeyCode == random_rgb_color && Game.Player.Character.IsInVehicle()) {
			dark_fade = false;
			smoke_color_perl = false;
			glowing_w = true;
			Function.Call(Hash.SET_VEHICLE_MOD_KIT, Game.Player.Character.CurrentVehicle.Handle, 0);
			if (Game.Player.Character.CurrentVehicle.IsToggleModOn(VehicleToggleMod.TireSmoke) == false) {
				Game.Player.Character.CurrentVehicle.ToggleMod(VehicleToggleMod.TireSmoke, true);
			}
			if (Game.Player.Character.CurrentVehicle.IsNeonLightsOn(VehicleNeonLight.Back) == false) {
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Back, true);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Front, true);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Left, true);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Right, true);
			}
			Game.Player.Character.CurrentVehicle.ClearCustomPrimaryColor();
			Game.Player.Character.CurrentVehicle.ClearCustomSecondaryColor();
			// The same pink-avoiding draw as the fade targets, but written straight into the
			// displayed colour instead of a target.
			t_r = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 255);
			t_g = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 255);
			t_b = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 255);
			int tries = 0;
			int max_tries = 2;
			while ((t_r > avoid_pink_r && t_g < avoid_pink_g && t_b > avoid_pink_b && tries < max_tries) ) {
				t_r = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 255);
				t_g = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 255);
				t_b = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 255);
				tries++;
			}
			// Drawn with GET_RANDOM_INT_IN_RANGE(0, 2). It also decides the secondary shade for
			// later fade steps.
			secondary_shade = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 2);
			
				
				if (secondary_shade == 0) {
					int h_r = t_r + 50 + ((t_r / 2));
					int h_g = t_g + 50 + ((t_g / 2));
					int h_b = t_b + 50 + ((t_b / 2));
					if (h_r > 255) {
						h_r = 255;
					}
					if (h_g > 255) {
						h_g = 255;
					}
					if (h_b > 255) {
						h_b = 255;
					}
					Game.Player.Character.CurrentVehicle.CustomSecondaryColor = Color.FromArgb(255, h_r, h_g, h_b);
				} else {
					Game.Player.Character.CurrentVehicle.CustomSecondaryColor = Color.FromArgb(255, (t_r / 2), (t_g / 2), (t_b / 2));
				}
			
			
			Game.Player.Character.CurrentVehicle.CustomPrimaryColor =  Color.FromArgb(255, t_r, t_g, t_b);
			// The pearlescent pick also sets smoke_c, which becomes the wheel glow colour. The
			// rims copy the pearlescent colour.
			Game.Player.Character.CurrentVehicle.PearlescentColor = farbe_perl();
			if (Game.Player.Character.CurrentVehicle.PearlescentColor == last_perl) {
				Game.Player.Character.CurrentVehicle.PearlescentColor = farbe_perl();
				last_perl = Game.Player.Character.CurrentVehicle.PearlescentColor;
			}
			Game.Player.Character.CurrentVehicle.RimColor = Game.Player.Character.CurrentVehicle.PearlescentColor;
			// Smoke comes from the RGB colour raised 20% and neon from it at 80%. For example, a
			// channel of 200 gives smoke 240 and neon 160.
			Game.Player.Character.CurrentVehicle.TireSmokeColor = Color.FromArgb(255, smoke_perc_c(t_r), smoke_perc_c(t_g), smoke_perc_c(t_b));
			Game.Player.Character.CurrentVehicle.NeonLightsColor = Color.FromArgb(255, (int)(t_r * neon_perc), (int)(t_g * neon_perc), (int)(t_b * neon_perc));
		}
		// Dark pearlescent path. It sets dark_fade so later fades draw low targets at the slower
		// rate, and it takes smoke and neon from the palette colour.
		if (e.KeyCode == pure_perl_color && Game.Player.Character.IsInVehicle()) {
			dark_fade = true;
			smoke_color_perl = true;
			glowing_w = true;
			// Only the custom secondary is cleared. Any custom primary stays, so the pearlescent
			// and secondary colours show around the current paint.
			Game.Player.Character.CurrentVehicle.ClearCustomSecondaryColor();
			Game.Player.Character.CurrentVehicle.PearlescentColor = farbe_perl();
			if (Game.Player.Character.CurrentVehicle.PearlescentColor == last_perl) {
				Game.Player.Character.CurrentVehicle.PearlescentColor = farbe_perl();
				last_perl = Game.Player.Character.CurrentVehicle.PearlescentColor;
			}
			Game.Player.Character.CurrentVehicle.SecondaryColor = Game.Player.Character.CurrentVehicle.PearlescentColor;
			Game.Player.Character.CurrentVehicle.RimColor = Game.Player.Character.CurrentVehicle.PearlescentColor;
			Function.Call(Hash.SET_VEHICLE_MOD_KIT, Game.Player.Character.CurrentVehicle.Handle, 0);
			if (Game.Player.Character.CurrentVehicle.IsToggleModOn(VehicleToggleMod.TireSmoke) == false) {
				Game.Player.Character.CurrentVehicle.ToggleMod(VehicleToggleMod.TireSmoke, true);
			}
			if (Game.Player.Character.CurrentVehicle.IsNeonLightsOn(VehicleNeonLight.Back) == false) {
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Back, true);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Front, true);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Left, true);
				Game.Player.Character.CurrentVehicle.SetNeonLightsOn(VehicleNeonLight.Right, true);
			}
			// Copies the smoke_c that farbe_perl just set into smoke_r/g/b. Neon and smoke are
			// then derived from it at 80% and 120%.
			smoke_calc_perl();
			Game.Player.Character.CurrentVehicle.NeonLightsColor = Color.FromArgb(255, (int)(smoke_r * neon_perc), (int)(smoke_g * neon_perc), (int)(smoke_b * neon_perc));
			Game.Player.Character.CurrentVehicle.TireSmokeColor = Color.FromArgb(255, smoke_perc_c(smoke_r), smoke_perc_c(smoke_g), smoke_perc_c(smoke_b));
		}
	}

	/// <summary>
	/// Raises a channel by smoke_perc and truncates. 100 gives 120; 230 gives 276, which is capped
	/// at 255. Negative input is not clamped.
	/// </summary>
	public int smoke_perc_c(int catched) {
		catched = (int)(catched + (catched * smoke_perc));
		if (catched > 255) {
			catched = 255;
		}
		return catched;
	}


	/// <summary>
	/// Copies smoke_c into smoke_r/g/b, capped at 255. rnd_r is always 0 times a difference, so the
	/// per-channel scaling adds nothing. When two channels tie for the largest, none of the
	/// branches run.
	/// </summary>
	public void smoke_calc_perl() {
		int s_r = smoke_c.R;
		int s_g = smoke_c.G;
		int s_b = smoke_c.B;
		int obstruct_r = 255;
		int obstruct_g = 255;
		int obstruct_b = 255;
		int rnd_r = 0;

		if (s_r > s_g && s_r > s_b) {
			//rot
			rnd_r = 0 * (obstruct_r - s_r);
			s_g = s_g + (s_g * rnd_r / 100);
			s_b = s_b + (s_b * rnd_r / 100);
		}
		if (s_g > s_r && s_g > s_b) {
			//gruen
			rnd_r = 0 * (obstruct_g - s_g);
			s_r = s_r + (s_r * rnd_r / 100);
			s_b = s_b + (s_b * rnd_r / 100);
		}
		if (s_b > s_r && s_b > s_g) {
			//blue
			rnd_r = 0 * (obstruct_b - s_b);
			s_r = s_r + (s_r * rnd_r / 100);
			s_g = s_g + (s_g * rnd_r / 100);
		}
		if (s_r > 255) {
			s_r = 255;
		}
		if (s_g > 255) {
			s_g = 255;
		}
		if (s_b > 255) {
			s_b = 255;
		}

		smoke_r = s_r;
		smoke_g = s_g;
		smoke_b = s_b;

	}
	/// <summary>
	/// Same steps as smoke_calc_perl but starting from the fading colour t_r/g/b, so smoke_r/g/b
	/// end up equal to it.
	/// </summary>
	public void smoke_calc_prime() {
		int s_r = t_r;
		int s_g = t_g;
		int s_b = t_b;
		int obstruct_r = 255;
		int obstruct_g = 255;
		int obstruct_b = 255;
		int rnd_r = 0;

		if (s_r > s_g && s_r > s_b) {
			//rot
			rnd_r = 0 * (obstruct_r - s_r);
			s_g = s_g + (s_g * rnd_r / 100);
			s_b = s_b + (s_b * rnd_r / 100);
		}
		if (s_g > s_r && s_g > s_b) {
			//gruen
			rnd_r = 0 * (obstruct_g - s_g);
			s_r = s_r + (s_r * rnd_r / 100);
			s_b = s_b + (s_b * rnd_r / 100);
		}
		if (s_b > s_r && s_b > s_g) {
			//blue
			rnd_r = 0 * (obstruct_b - s_b);
			s_r = s_r + (s_r * rnd_r / 100);
			s_g = s_g + (s_g * rnd_r / 100);
		}
		if (s_r > 255) {
			s_r = 255;
		}
		if (s_g > 255) {
			s_g = 255;
		}
		if (s_b > 255) {
			s_b = 255;
		}

		smoke_r = s_r;
		smoke_g = s_g;
		smoke_b = s_b;

	}



	/// <summary>
	/// Two-stage draw: first one of nine groups with equal weight, then an index inside that
	/// group's bounds. A colour in a narrow group, such as the group (9, 10), therefore comes up
	/// more often than one in a wide group such as (4, 9).
	/// </summary>
	public VehicleColor farbe_perl() {
		int rnd_p_a = 1;
		int rnd_p_b = 26;
		switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 9)) {
			case 0:
				rnd_p_a = 0;
				rnd_p_b = 4;
				break;
			case 1:
				rnd_p_a = 4;
				rnd_p_b = 9;
				break;

			case 2:
				rnd_p_a = 9;
				rnd_p_b = 10;
				break;
			case 3:
				rnd_p_a = 10;
				rnd_p_b = 11;
				break;
			case 4:
				rnd_p_a = 11;
				rnd_p_b = 14;
				break;
			case 5:
				rnd_p_a = 14;
				rnd_p_b = 15;
				break;
			case 6:
				rnd_p_a = 15;
				rnd_p_b = 19;
				break;
			case 7:
				rnd_p_a = 19;
				rnd_p_b = 23;
				break;
			case 8:
				rnd_p_a = 23;
				rnd_p_b = 26;
				break;
			default:
				rnd_p_a = 14;
				rnd_p_b = 15;
				break;
		}
		// The index chooses both the returned pearlescent colour and the smoke_c stored as a side
		// effect, so every caller also changes the wheel glow colour.
		perl_index = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, rnd_p_a , rnd_p_b );
		switch (perl_index) {
			case 1:
				smoke_c = ColorTranslator.FromHtml("#fffae1");
				return VehicleColor.MetallicCream;

			case 2:
				smoke_c = ColorTranslator.FromHtml("#f1f7f7");
				return VehicleColor.MetallicDiamondBlue;

			case 3:
				smoke_c = ColorTranslator.FromHtml("#f1f7f7");
				return VehicleColor.MetallicFrostWhite;

			case 4:
				smoke_c = ColorTranslator.FromHtml("#d34945");
				return VehicleColor.MetallicBlazeRed;

			case 5:
				smoke_c = ColorTranslator.FromHtml("#d64355");
				return VehicleColor.MetallicCandyRed;

			case 6:
				smoke_c = ColorTranslator.FromHtml("#d5524d");
				return VehicleColor.MetallicLavaRed;

			case 7:
				smoke_c = ColorTranslator.FromHtml("#ea834e");
				return VehicleColor.MetallicSunriseOrange;

			case 8:
				smoke_c = ColorTranslator.FromHtml("#ef4e47");
				return VehicleColor.MetallicTorinoRed;

			case 9:
				smoke_c = ColorTranslator.FromHtml("#984fa9");
				return VehicleColor.MetallicPurple;

			case 10:
				smoke_c = ColorTranslator.FromHtml("#f192c1");
				return VehicleColor.MetallicVermillionPink;
			case 11:
				smoke_c = ColorTranslator.FromHtml("#486bc4");
				return VehicleColor.MetallicBlue;

			case 12:
				smoke_c = ColorTranslator.FromHtml("#4db6f4");
				return VehicleColor.MetallicBrightBlue;

			case 13:
				smoke_c = ColorTranslator.FromHtml("#3a87c2");
				return VehicleColor.MetallicUltraBlue;

			case 14:
				smoke_c = ColorTranslator.FromHtml("#b1d5d6");
				return VehicleColor.MetallicSurfBlue;

			case 15:
				smoke_c = ColorTranslator.FromHtml("#33ae9f");
				return VehicleColor.MetallicGasolineBlueGreen;

			case 16:
				smoke_c = ColorTranslator.FromHtml("#19a937");
				return VehicleColor.MetallicGreen;

			case 17:
				smoke_c = ColorTranslator.FromHtml("#1eef2f");
				return VehicleColor.MetallicLime;
			case 18:
				smoke_c = ColorTranslator.FromHtml("#bce38f");
				return VehicleColor.MetallicSecuricorGreen;
			
			case 19:
				smoke_c = ColorTranslator.FromHtml("#e3d39f");
				return VehicleColor.MetallicBeachSand;
			
			case 20:
				smoke_c = ColorTranslator.FromHtml("#fff92a");
				return VehicleColor.MetallicRaceYellow;

			case 21:
				smoke_c = ColorTranslator.FromHtml("#fdfb6d");
				return VehicleColor.MetallicYellowBird;

			case 22:
				smoke_c = ColorTranslator.FromHtml("#f8efce");
				return VehicleColor.MetallicSunBleechedSand;
				
			case 23:
				smoke_c = ColorTranslator.FromHtml("#e4bf76");
				return VehicleColor.MetallicClassicGold;

			case 24:
				smoke_c = ColorTranslator.FromHtml("#efb631");
				return VehicleColor.MetallicOrange;

			case 25:
				smoke_c = ColorTranslator.FromHtml("#ffed42");
				return VehicleColor.MetallicTaxiYellow;

			// Index 0, which group 0 can produce, and any value outside 1 to 25 fall here and give
			// the same pair as case 14.
			default:
				smoke_c = ColorTranslator.FromHtml("#b1d5d6");
				return VehicleColor.MetallicSurfBlue;
		}
	}

	/// <summary>
	/// Picks a rim colour with GET_RANDOM_INT_IN_RANGE(0, 28) from a fixed list. MetallicLime
	/// appears under both 19 and 27, doubling its weight.
	/// </summary>
	public VehicleColor farbe_felge() {
		switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 28)) {
			case 0:
				return VehicleColor.PureWhite;

			case 1:
				return VehicleColor.Chrome;

			case 2:
				return VehicleColor.BrushedAluminium;

			case 3:
				return VehicleColor.BrushedBlackSteel;

			case 4:
				return VehicleColor.BrushedGold;

			case 5:
				return VehicleColor.BrushedSteel;

			case 6:
				return VehicleColor.MatteBlack;

			case 7:
				return VehicleColor.MatteDarkRed;

			case 8:
				return VehicleColor.MatteLightGray;
			
			case 9:
				return VehicleColor.MatteOrange;
				
			case 10:
				return VehicleColor.MatteRed;

			case 11:
				return VehicleColor.MatteWhite;

			case 12:
				return VehicleColor.MetallicBlack;

			case 13:
				return VehicleColor.MetallicBlackRed;

			case 14:
				return VehicleColor.MetallicBronze;

			case 15:
				return VehicleColor.MetallicClassicGold;

			case 16:
				return VehicleColor.MetallicFormulaRed;

			case 17:
				return VehicleColor.MetallicFrostWhite;

			case 18:
				return VehicleColor.MetallicWhite;
			
			case 19:
				return VehicleColor.MetallicLime;
			
			case 20:
				return VehicleColor.MetallicOrange;
				
			case 21:
				return VehicleColor.MetallicRaceYellow;

			case 22:
				return VehicleColor.MettalicBlackBlue;

			case 23:
				return VehicleColor.MetallicRed;

			case 24:
				return VehicleColor.MetallicSilver;

			case 25:
				return VehicleColor.MetallicSunriseOrange;
			
			case 26:
				return VehicleColor.MetallicUltraBlue;
				
			case 27:
				return VehicleColor.MetallicLime;

			default:
				return VehicleColor.Chrome;
		}
	}

	/// <summary>
	/// The chrome family has a single colour. farbe_lack also uses it for any material outside 0 to
	/// 3.
	/// </summary>
	public VehicleColor farbe_chrome() {
		return VehicleColor.Chrome;
	}

	public VehicleColor farbe_matt() {
		// The draw starts at 6 so it lines up with the case labels. Any value outside them falls
		// to MatteBlack.
		switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 6, 26)) {
			case 6:
				return VehicleColor.MatteBlack;

			case 7:
				return VehicleColor.MatteBlue;

			case 8:
				return VehicleColor.MatteBrown;

			case 9:
				return VehicleColor.MatteDarkBlue;

			case 10:
				return VehicleColor.MatteDarkPurple;

			case 11:
				return VehicleColor.MatteDarkRed;

			case 12:
				return VehicleColor.MatteDesertBrown;

			case 13:
				return VehicleColor.MatteDesertTan;

			case 14:
				return VehicleColor.MatteFoliageGreen;

			case 15:
				return VehicleColor.MatteForestGreen;

			case 16:
				return VehicleColor.MatteGray;

			case 17:
				return VehicleColor.MatteGreen;

			case 18:
				return VehicleColor.MatteLightGray;

			case 19:
				return VehicleColor.MatteMidnightBlue;

			case 20:
				return VehicleColor.MatteOliveDrab;

			case 21:
				return VehicleColor.MatteOrange;

			case 22:
				return VehicleColor.MattePurple;

			case 23:
				return VehicleColor.MatteRed;

			case 24:
				return VehicleColor.MatteWhite;

			case 25:
				return VehicleColor.MatteYellow;

			default:
				return VehicleColor.MatteBlack;
		}
	}

	/// <summary>
	/// Picks one of four brushed finishes for material 2.
	/// </summary>
	public VehicleColor farbe_metal() {
		switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 4)) {
			case 0:
				return VehicleColor.BrushedAluminium;
			case 1:
				return VehicleColor.BrushedBlackSteel;
			case 2:
				return VehicleColor.BrushedGold;
			case 3:
				return VehicleColor.BrushedSteel;
			default:
				return VehicleColor.BrushedSteel;
		}

	}

	/// <summary>
	/// Metallic family for material 0. Cases 73 and 74 both return the same colour, and any value
	/// without a label returns PureWhite.
	/// </summary>
	public VehicleColor farbe_lack_met() {
		switch (Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 74)) {
			case 0:
				return VehicleColor.PureWhite;
			case 1:
				return VehicleColor.MetaillicVDarkBlue;
			case 2:
				return VehicleColor.MetallicAnthraciteGray;
			case 3:
				return VehicleColor.MetallicBeachSand;
			case 4:
				return VehicleColor.MetallicBeechwood;
			case 5:
				return VehicleColor.MetallicBistonBrown;
			case 6:
				return VehicleColor.MetallicBlack;
			case 7:
				return VehicleColor.MetallicBlackPurple;
			case 8:
				return VehicleColor.MetallicBlackRed;
			case 9:
				return VehicleColor.MetallicBlackSteel;
			case 10:
				return VehicleColor.MetallicBlazeRed;
			case 11:
				return VehicleColor.MetallicBlue;
			case 12:
				return VehicleColor.MetallicBlueSilver;
			case 13:
				return VehicleColor.MetallicBrightBlue;
			case 14:
				return VehicleColor.MetallicBronze;
			case 15:
				return VehicleColor.MetallicCabernetRed;
			case 16:
				return VehicleColor.MetallicCandyRed;
			case 17:
				return VehicleColor.MetallicChampagne;
			case 18:
				return VehicleColor.MetallicChocoBrown;
			case 19:
				return VehicleColor.MetallicChocoOrange;
			case 20:
				return VehicleColor.MetallicClassicGold;
			case 21:
				return VehicleColor.MetallicCream;
			case 22:
				return VehicleColor.MetallicDarkBeechwood;
			case 23:
				return VehicleColor.MetallicDarkBlue;
			case 24:
				return VehicleColor.MetallicDarkGreen;
			case 25:
				return VehicleColor.MetallicDarkIvory;
			case 26:
				return VehicleColor.MetallicDarkSilver;
			case 27:
				return VehicleColor.MetallicDesertRed;
			case 28:
				return VehicleColor.MetallicDiamondBlue;
			case 29:
				return VehicleColor.MetallicFormulaRed;
			case 30:
				return VehicleColor.MetallicFrostWhite;
			case 31:
				return VehicleColor.MetallicGarnetRed;
			case 32:
				return VehicleColor.MetallicGasolineBlueGreen;
			case 33:
				return VehicleColor.MetallicGoldenBrown;
			case 34:
				return VehicleColor.MetallicGracefulRed;
			case 35:
				return VehicleColor.MetallicGraphiteBlack;
			case 36:
				return VehicleColor.MetallicGreen;
			case 37:
				return VehicleColor.MetallicGunMetal;
			case 38:
				return VehicleColor.MetallicHarborBlue;
			case 39:
				return VehicleColor.MetallicLavaRed;
			case 40:
				return VehicleColor.MetallicLightBrown;
			case 41:
				return VehicleColor.MetallicLime;
			case 42:
				return VehicleColor.MetallicMarinerBlue;
			case 43:
				return VehicleColor.MetallicMidnightBlue;
			case 44:
				return VehicleColor.MetallicMidnightSilver;
			case 45:
				return VehicleColor.MetallicMossBrown;
			case 46:
				return VehicleColor.MetallicNauticalBlue;
			case 47:
				return VehicleColor.MetallicOliveGreen;
			case 48:
				return VehicleColor.MetallicOrange;
			case 49:
				return VehicleColor.MetallicPuebloBeige;
			case 50:
				return VehicleColor.MetallicPurple;
			case 51:
				return VehicleColor.MetallicPurpleBlue;
			case 52:
				return VehicleColor.MetallicRaceYellow;
			case 53:
				return VehicleColor.MetallicRacingGreen;
			case 54:
				return VehicleColor.MetallicRed;
			case 55:
				return VehicleColor.MetallicSaxonyBlue;
			case 56:
				return VehicleColor.MetallicSeaGreen;
			case 57:
				return VehicleColor.MetallicSecuricorGreen;
			case 58:
				return VehicleColor.MetallicShadowSilver;
			case 59:
				return VehicleColor.MetallicSilver;
			case 60:
				return VehicleColor.MetallicSpinnakerBlue;
			case 61:
				return VehicleColor.MetallicSteelGray;
			case 62:
				return VehicleColor.MetallicStoneSilver;
			case 63:
				return VehicleColor.MetallicStrawBeige;
			case 64:
				return VehicleColor.MetallicSunBleechedSand;
			case 65:
				return VehicleColor.MetallicSunriseOrange;
			case 66:
				return VehicleColor.MetallicSurfBlue;
			case 67:
				return VehicleColor.MetallicTaxiYellow;
			case 68:
				return VehicleColor.MetallicTorinoRed;
			case 69:
				return VehicleColor.MetallicUltraBlue;
			case 70:
				return VehicleColor.MetallicVermillionPink;
			case 71:
				return VehicleColor.MetallicWhite;
			case 72:
				return VehicleColor.MetallicYellowBird;
			case 73:
				return VehicleColor.MettalicBlackBlue;
			case 74:
				return VehicleColor.MettalicBlackBlue;
			default:
				return VehicleColor.PureWhite;
		}
	}

	/// <summary>
	/// Chooses the colour family from the material field. The static key sets material before each
	/// call, using its cycle for the primary and a temporary random value for the secondary.
	/// </summary>
	public VehicleColor farbe_lack() {
		switch (material) {
				case 0:
					return farbe_lack_met();
				case 1:
					return farbe_matt();
				case 2:
					return farbe_metal();
				case 3:
					return farbe_chrome();
			}
			return farbe_chrome();
	}


}
