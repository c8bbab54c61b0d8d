/*
 * Tests of driving in the PlayGame scene: speed, steering, traffic, scoring, pause and the end of
 * a run. Drive here skips the menus: it stores the prefs they would store and loads PlayGame
 * directly, waiting 4.2 seconds past the countdown. A settings callback can change those prefs
 * before the load. Live lists only active components, because the scene keeps inactive ones
 * around. Crash and RoadAhead are shared by several tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Driving, scoring, pause and the end of a run in PlayGame.</summary>
	public class PlayTests
	{
		/// <summary>
		/// Both commands take a hold time in seconds after the trailing space, as in Brake + "0.5".
		/// </summary>
		const string Accelerator = "hold 1177 77 ";
		const string Brake = "hold 103 77 ";

		static CarControl_MyScript Car { get { return CarControl_MyScript.carControl_Instance; } }

		static T[] Live<T>() where T : Component
		{
			return EngineHost.SceneObjects.Where(o => o.activeInHierarchy).Select(o => EngineHost.Has<T>(o)).Where(c => c != null).ToArray();
		}

		/// <summary>A run as the menus start it: the prefs they store, then PlayGame, past the 3-2-1-GO.</summary>
		static Game Drive(string mode = "Endless", int directions = 2, System.Action<Game> settings = null)
		{
			// No Home() is called here, so the game does not start at the home screen.
			Game game = new Game();
			game.Set("GameMode", mode);
			game.Set("DriveDirections", directions);
			game.Set("Atmosphere", "Day");
			// The callback runs after the defaults above, so it can replace them, as Atmosphere
			// "Snow" replaces "Day".
			if (settings != null) settings(game);
			game.Do("load PlayGame", "wait 4.2");
			return game;
		}

		[Fact]
		public void TheCarSpeedsUpAfterTheCountdownAndTheRoadKeepsComing()
		{
			using (Game game = new Game().Home())
			{
				game.ModeSelect().Do("click select_oneway", "frames 2", "click select_twoway", "frames 1");
				Assert.Equal("PlayGame", game.Scene);
				// One frame after PlayGame loads, the countdown shows 3, and it reaches "GO !!"
				// 3.1 seconds later.
				Assert.Contains("resume_countdown \"3\"", game.Do("frames 1", "screen"));
				Assert.Contains("resume_countdown \"GO !!\"", game.Do("wait 3.1", "screen"));
				game.Do("wait 1", Accelerator + "6");
				Assert.True(Car.currentSpeed > 100f);
				Assert.InRange(Car.enginePitch, 0f, 1f);
				Assert.True(Car.previousGear >= 2);
				string screen = game.Screen();
				// The speed label prints currentSpeed with its default formatting, and the
				// distance label uses two decimals.
				Assert.Contains("speed_text \"SPEED\\n" + Car.currentSpeed + " Kmph\"", screen);
				Assert.Contains("distance_text \"DISTANCE\\n" + Car.distance.ToString("F2") + " Km\"", screen);

				game.Do(Accelerator + "20");
				float z = Car.transform.position.z;
				Assert.True(z > 500f);
				// Bridges exist ahead of the car, and none lies more than 40 behind the camera.
				// Moving traffic appears more than 50 ahead, and the camera trails the car by at
				// most 30.
				Assert.Contains(Live<DestroyBridgeOnCarPass>(), b => b.transform.position.z > z);
				Assert.DoesNotContain(Live<DestroyBridgeOnCarPass>(), b => b.transform.position.z + 40f < Camera.main.transform.position.z);
				Assert.Contains(Live<TrafficScript>(), t => t.transform.position.z > z + 50f && t.currentSpeed > 0f);
				Assert.InRange(Camera.main.transform.position.z, z - 30f, z);
				RoadAhead("cementroad_material");
				// The road is checked again after 34 more seconds, to show that pieces keep being
				// laid in the same material.
				game.Do(Accelerator + "34");
				RoadAhead("cementroad_material");
			}
			using (Game game = Drive(settings: g => g.Set("Atmosphere", "Snow")))
			{
				game.Do(Accelerator + "20");
				RoadAhead("snowroad_material");
				game.Do(Accelerator + "40");
				RoadAhead("snowroad_material");
			}
		}

		/// <summary>Nine road pieces in the setting's material, some ahead of the car, none left behind the camera.</summary>
		static void RoadAhead(string material)
		{
			// Exactly nine pieces are active at any check.
			DestroyRoadOnCarPass[] road = Live<DestroyRoadOnCarPass>();
			Assert.Equal(9, road.Length);
			Assert.Contains(road, r => r.transform.position.z > Car.transform.position.z + 10f);
			Assert.All(road, r => Assert.True(r.transform.position.z + 40f >= Camera.main.transform.position.z));
			Assert.All(road, r => Assert.Equal(material, r.roadMaterial.name));
			// A piece laid this frame puts its material on at its Start, in the next frame.
			Assert.All(road.OrderBy(r => r.transform.position.z).Take(8), r => Assert.Equal(material, r.GetComponent<Renderer>().materials[0].name));
		}
	
		/// <summary>
		/// A baseline speed is taken with the accelerator held alone for 1 second. Holding another
		/// finger for 3 seconds plus the accelerator for 1 second must then give between 30 and
		/// that speed.
		/// </summary>
		[Fact]
		public void TiltArrowsAndTheBrakeSteerAndSlowTheCar()
		{
			// Lifting the accelerator while another finger stays on the screen ends the push: the car
			// goes no faster than with the accelerator held alone as long.
			float lifted;
			using (Game game = Drive())
			{
				game.Do(Accelerator + "1");
				lifted = Car.currentSpeed;
			}
			using (Game game = Drive())
			{
				game.Do("hold 640 360 3 1177 77 1");
				Assert.InRange(Car.currentSpeed, 30f, lifted);
			}
			using (Game game = Drive())
			{
				float x = Car.transform.position.x;
				// A tilt of 0.5 for 0.3 seconds moves the car more than 1 to the right.
				game.Do("tilt 0.5", "wait 0.3", "tilt 0");
				Assert.True(Car.transform.position.x > x + 1f);
				game.Do(Accelerator + "5");
				float fast = Car.currentSpeed;
				game.Do(Brake + "0.5");
				Assert.True(Car.currentSpeed < fast - 20f);
			}
			// With BUTTONS control, holding at 100, 80 steers left and holding at 230, 80 steers
			// right.
			using (Game game = Drive(settings: g => g.Set("ControlType", "BUTTONS")))
			{
				float x = Car.transform.position.x;
				game.Do("hold 100 80 0.5");
				Assert.True(Car.transform.position.x < x - 1f);
				x = Car.transform.position.x;
				game.Do("hold 230 80 0.5");
				Assert.True(Car.transform.position.x > x + 1f);
				// With the accelerator held too, the arrow steers.
				x = Car.transform.position.x;
				game.Do("hold 100 80 0.5 1177 77 0.5");
				Assert.True(Car.transform.position.x < x - 1f);
			}
			// Off the phone (the editor) the arrow keys drive.
			using (Game game = new Game(RuntimePlatform.LinuxEditor).Home())
			{
				// Four seconds on the up key bring the car above 80.
				game.ModeSelect().Do("click select_oneway", "frames 2", "click select_twoway", "frames 1", "wait 4.2", "key up 4");
				Assert.True(Car.currentSpeed > 80f);
				float x = Car.transform.position.x;
				// Steering left leads into the oncoming lanes, so a label ending in ▲, like the
				// opposite-time label, appears on screen.
				Assert.Contains("\u25b2\"", game.Do("key left", "wait 1", "screen"));
				Assert.True(Car.transform.position.x < x - 0.5f);
				x = Car.transform.position.x;
				game.Do("key right", "wait 1");
				Assert.True(Car.transform.position.x > x + 0.5f);
				float fast = Car.currentSpeed;
				game.Do("key down 1");
				Assert.True(Car.currentSpeed < fast - 20f);
			}
		}

		[Fact]
		public void AutomaticAccelerationSpeedsUpUntilTheScreenIsHeld()
		{
			// In automatic mode the car passes 100 within 5 seconds without any hold, and holding
			// the screen slows it by more than 20.
			using (Game game = Drive(settings: g => g.Set("AccelerationType", "Automatic")))
			{
				game.Do("wait 5");
				float fast = Car.currentSpeed;
				Assert.True(fast > 100f);
				game.Do("hold 640 100 0.5");
				Assert.True(Car.currentSpeed < fast - 20f);
			}
		}

		[Fact]
		public void TrafficBrakesBehindASlowerCarAndSignalsALaneChange()
		{
			// On a one-way road, the front car is placed 8 ahead of the back car in the same lane
			// at 5 forward. The back car's brake check trips, and its speed falls to at most 6.
			using (Game game = Drive(directions: 1))
			{
				TrafficScript[] traffic = Live<TrafficScript>();
				TrafficScript back = traffic[0], front = traffic.First(t => t != back);
				front.transform.position = back.transform.position + new Vector3(0f, 0f, 8f);
				front.temp_xposition = back.temp_xposition = back.transform.position.x;
				front.GetComponent<Rigidbody>().velocity = Vector3.forward * 5f;
				game.Do("frames 3");
				Assert.True(back.traffic_brake.collisiondetected);
				Assert.InRange(back.GetComponent<Rigidbody>().velocity.z, 0f, 6f);

				// These three calls in this order start a lane change. Three seconds later, the
				// car's x no longer equals its track axis.
				back.MOVABLE = 1;
				back.updateNewValues();
				back.checkSideClearOrNot();
				game.Do("wait 3");
				Assert.NotEqual(back.currentTrack_Axis, back.transform.position.x);
			}
		}
	
		[Fact]
		public void OvertakesCombosOppositeTimeTopSpeedAndCoinsScore()
		{
			using (Game game = Drive())
			{
				game.Do(Accelerator + "25");
				MainScoreBoard_MyScript board = Car.mainScoreBoard_Script;
				AddOvertakeScore_Left left = Car.leftOvertakeCollider.GetComponent<AddOvertakeScore_Left>();
				Assert.True(left.overtakesCount > 0);
				Assert.True(board.overtakeComboScore >= 100);
				// The bound grows with topSpeed. For example, a topSpeed of 160 gives 25 × 50 ×
				// 160 / 40 = 5000.
				Assert.True(board.score > 25 * 50 * Car.topSpeed / 40f);
				Assert.True(Car.oppositeDistanceTime > 20f);
				Assert.True(Car.highSpeedTime > 15f);
				string screen = game.Screen();
				Assert.Contains("Oppositedirection_time \"OPPOSITE TIME\\n" + Car.oppositeDistanceTime.ToString("F1") + "\u25b2\"", screen);
				Assert.Contains("scoreboard(Clone) \"SCORE\\n+" + Mathf.RoundToInt(board.score) + "\"", screen);

				// Setting the score just under 100000 makes the next frames cross that mark, so
				// the fastest time is stored and equals this game's time.
				board.score = 99999f;
				game.Do("frames 2");
				Assert.Equal(game.Int("Fastest_100k_Time_CurrentGame"), game.Int("Fastest_100k_Time"));
				Assert.InRange(game.Int("Fastest_100k_Time"), 50000, 70000);
			}
			using (Game game = Drive(directions: 1))
			{
				// Steering left for one second and then driving for eight seconds on a one-way
				// road gathers coins.
				game.Do("tilt -0.5", "wait 1", "tilt 0", "wait 8");
				Assert.True(CoinsScore_MyScript.instance.coins_count > 0);
				Assert.Contains("coins_text \"Coins: " + CoinsScore_MyScript.instance.coins_count + "\"", game.Screen());
			}
		}

		[Fact]
		public void OppositeTimeDoesNotCountOnOneWayRoads()
		{
			using (Game game = Drive(directions: 1))
			{
				game.Do(Accelerator + "5");
				// On a one-way road, opposite time stays at exactly zero.
				Assert.Equal(0f, Car.oppositeDistanceTime);
			}
		}
	
		[Fact]
		public void PauseStopsResumeCountsDownAndTheMenuRestartsOrQuits()
		{
			using (Game game = Drive())
			{
				game.Do(Accelerator + "2", "click pause_img");
				float z = Car.transform.position.z;
				string paused = game.Do("wait 2", "screen");
				// While paused, the car does not move over two seconds.
				Assert.Equal(z, Car.transform.position.z);
				Assert.Contains("resume_text \"RESUME\"", paused);
				Assert.Contains("quit_text \"QUIT\"", paused);

				string options = game.Do("click empty_texture 3", "frames 1", "screen");
				Assert.Contains("music_text \"MUSIC\"", options);
				// After the first click turns music off, the sound box is the first checked box
				// drawn, so the same command turns sound off too.
				game.Do("click checked_img 1", "frames 1", "click checked_img 1");
				Assert.Equal(0, game.Int("GameMusic"));
				Assert.Equal(0, game.Int("GameSound"));

				// Resume runs a countdown with time scale 0. It shows 2 after 1.5 seconds, and the
				// time scale is back at 1 after 2.6 more seconds.
				Assert.Contains("resume_countdown \"2\"", game.Do("click empty_texture 1", "wait 1.5", "screen"));
				Assert.Equal(0f, Time.timeScale);
				game.Do("wait 2.6");
				Assert.Equal(1f, Time.timeScale);
				Assert.True(Car.transform.position.z > z);

				Assert.Contains("texture transparent_back(Clone)", game.Do("click pause_img", "screen"));
				game.Do("click empty_texture 2", "frames 2");
				Assert.Equal("PlayGame", game.Scene);
				// Restarting from the pause menu counts as a second game played.
				Assert.Equal(2, game.Int("TotalGamesPlayed"));
				game.Do("wait 4.2", "click pause_img", "click empty_texture 4", "frames 2");
				Assert.Equal("CarUpgrade", game.Scene);
				// Quitting from pause reaches the garage with the time scale at 1 again.
				Assert.Equal(1f, Time.timeScale);
			}
		}

		/// <summary>Steers into the oncoming lanes at speed until a crash ends the drive.</summary>
		static void Crash(Game game)
		{
			// The tilt of -0.2 is held through the 15 seconds of acceleration, and two seconds are
			// then left for the crash to take effect.
			game.Do("tilt -0.2", Accelerator + "15", "tilt 0", "wait 2");
		}

		[Fact]
		public void TheFirstCrashGivesAnExtraLifeAndTheNextShowsTheResults()
		{
			using (Game game = Drive())
			{
				game.Set("TotalCoins", 1000);
				Crash(game);
				// The first crash offers an extra life. Resuming and waiting 4 seconds past the
				// countdown leaves the car alive.
				Assert.True(Car.extraLifeShown);
				Assert.Contains("resume_text \"RESUME\"", game.Screen());
				game.Do("click empty_texture 1", "wait 4");
				Assert.False(Car.death);
				Crash(game);
				string board = game.Screen();
				// The cash won is the total minus the 1000 stored before the run, and the board's
				// total must show that amount.
				int won = game.Int("TotalCoins") - 1000;
				Assert.True(won > 0);
				Assert.Contains("gameover_totalcashingame \"TOTAL\\n" + won + "\"", board);
				Assert.Contains("gameover_totaldistance_text \"DISTANCE : \"", board);
				Assert.Contains("gameover_totaldistance \"" + Car.distance.ToString("F2") + " \u00d7 100\"", board);
				Assert.Contains("NEW HIGHSCORE", board);
				Assert.True(game.Int("Endless_2_Day_Highscore") > 0);
				// Without DoubleCash, the board offers to buy it.
				Assert.Contains("doublecash_text", board);

				game.Do("click empty_texture 2", "frames 2");
				Assert.Equal("CarUpgrade", game.Scene);
			}
		}

		[Fact]
		public void ACrashAtBottomSpeedOnlyResetsTheCar()
		{
			using (Game game = new Game())
			{
				// Without any Drive prefs and only one second in, the car is still below
				// bottomSpeed.
				game.Do("load PlayGame", "wait 1");
				Assert.True(Car.currentSpeed < Car.bottomSpeed);
				TrafficScript traffic = Live<TrafficScript>()[0];
				float z = Car.transform.position.z;
				traffic.transform.position = Car.transform.position;
				traffic.temp_xposition = Car.transform.position.x;
				game.Do("frames 3");
				Assert.False(Car.death);
				// A crash below bottom speed only sets timeTrailDeath. The flag clears within a
				// second and the car is put more than 15 further ahead.
				Assert.True(Car.timeTrailDeath);
				game.Do("wait 1");
				Assert.False(Car.timeTrailDeath);
				Assert.True(Car.transform.position.z > z + 15f);
			}
		}

		[Fact]
		public void ALowerScoreKeepsTheHighScoreAndDoubleCashDoublesTheCashWon()
		{
			using (Game game = Drive(settings: g => { g.Set("Endless_2_Day_Highscore", 999999); g.Set("DoubleCash", "true"); }))
			{
				Crash(game);
				game.Do("click empty_texture 1", "wait 4");
				Crash(game);
				string board = game.Screen();
				Assert.Equal(999999, game.Int("Endless_2_Day_Highscore"));
				Assert.DoesNotContain("NEW HIGHSCORE", board);
				// With DoubleCash bought, the board shows × 200 in place of × 100 and no longer
				// offers double cash.
				Assert.Contains(" \u00d7 200\"", board);
				Assert.DoesNotContain("doublecash_text", board);
			}
		}
	}
}
