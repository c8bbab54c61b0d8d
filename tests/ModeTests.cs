/*
 * Tests for each game mode and setting. Drive reaches a run the way the player does and waits past
 * the countdown, and the tests then reach into the scene's scripts to force events quickly: moving
 * traffic onto the car, moving the thief car, or changing the clock. Car, Player and Clock are
 * looked up again on each use, so they follow whatever scene is loaded. Each run first stores 1000
 * cash, so later cash checks measure only what that run paid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Time trial, challenge, daily bonus, police chase, one on one and the settings.</summary>
	public class ModeTests
	{
		/// <summary>
		/// Tests add a duration in seconds after the trailing space. For example, Accelerator + "5"
		/// becomes "hold 1177 77 5", and the time-trial clock then drops from 100 to 95.
		/// </summary>
		const string Accelerator = "hold 1177 77 ";

		static CarControl_MyScript Car { get { return CarControl_MyScript.carControl_Instance; } }
		static PlayerCar_MyScript Player { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCar_MyScript>(); } }
		static Time_CountDown_MyScript Clock { get { return Player.timetrial_text.GetComponent<Time_CountDown_MyScript>(); } }

		/// <summary>
		/// Inactive objects are searched too. The result is the first component of that type found,
		/// or null if there is none.
		/// </summary>
		static T Find<T>() where T : Component
		{
			return EngineHost.SceneObjects.Select(o => EngineHost.Has<T>(o)).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// Only direct children are returned, matched by their transform's parent.
		/// </summary>
		static GameObject[] Children(GameObject parent)
		{
			return EngineHost.SceneObjects.Where(o => o.transform.parent == parent.transform).ToArray();
		}

		/// <summary>
		/// A run reached as the player reaches it: the mode select's tiles, the host's mode command
		/// (PoliceChase, OneOnOne) or the location picker, then past the 3-2-1-GO.
		/// </summary>
		static Game Drive(string mode, string atmosphere = "Day")
		{
			Game game = new Game().Home();
			game.Set("TotalCoins", 1000);
			// For any setting other than Day, the mode is stored first and the location picker is
			// used. The picker button is "select_" plus the setting name in lower case, so "Night"
			// becomes "click select_night".
			if (atmosphere != "Day")
			{
				game.Set("GameMode", mode);
				game.Do("load SelectLocation", "frames 2", "click select_" + atmosphere.ToLowerInvariant(), "frames 2");
			}
			else if (mode == "PoliceChase" || mode == "OneOnOne") game.Do("mode " + mode, "load PlayGame");
			else game.ModeSelect().Do("click " + mode, "frames 2");
			// Tiles that lead to the setting screen are taken as two-way, which is why the
			// high-score keys checked below contain _2_.
			if (game.Scene == "SelectEndlessMode") game.Do("click select_twoway", "frames 2");
			Assert.Equal("PlayGame", game.Scene);
			// Waiting 4.2 seconds carries the run past the 3-2-1-GO countdown.
			game.Do("wait 4.2");
			return game;
		}

		/// <summary>Puts a traffic car on the player's car: a crash at the car's speed.</summary>
		static void HitTraffic(Game game)
		{
			// temp_xposition is set to the car's x together with the position, as in every test
			// here that moves a traffic car; three frames let the crash take effect.
			TrafficScript traffic = EngineHost.SceneObjects.Where(o => o.activeInHierarchy).Select(o => EngineHost.Has<TrafficScript>(o)).First(t => t != null);
			traffic.transform.position = Car.transform.position;
			traffic.temp_xposition = Car.transform.position.x;
			game.Do("frames 3");
		}

		/// <summary>
		/// The run lasts 100 seconds. The 97 extra seconds after the 5 seconds of driving run past
		/// the end, so the board is shown and both a high score and cash are stored.
		/// </summary>
		[Fact]
		public void TimeTrialCountsDownAHundredSecondsAndEndsOnTheBoard()
		{
			using (Game game = Drive("select_timetrail"))
			{
				Assert.Contains("timetrial_text \"100\"", game.Screen());
				game.Do(Accelerator + "5");
				Assert.Contains("timetrial_text \"95\"", game.Screen());
				HitTraffic(game);
				// A crash in time trial does not end the run.
				Assert.False(Car.death);
				Assert.Contains("timetrial_text \"95\"", game.Do("wait 0.5", "screen"));
				string board = game.Do("wait 97", "screen");
				Assert.Contains("gameover_totalscore \"TOTAL SCORE\\n", board);
				Assert.True(game.Int("TimeTrail_2_Day_Highscore") > 0);
				Assert.True(game.Int("TotalCoins") > 1000);
			}
		}

		/// <summary>
		/// The clock goes to 95, then 105, and holds still while paused. Taking 200 seconds then
		/// drops it below zero, which ends the run.
		/// </summary>
		[Fact]
		public void TheClockTakesAndAddsSecondsAndStopsWhilePaused()
		{
			using (Game game = Drive("select_timetrail"))
			{
				Clock.decreaseTimeCount(5);
				Assert.Contains("timetrial_text \"95\"", game.Do("frames 1", "screen"));
				Clock.increseTimeCount(10);
				game.Do("click pause_img");
				float left = Clock.timeCount;
				game.Do("wait 3");
				Assert.Equal(left, Clock.timeCount);
				Clock.decreaseTimeCount(200);
				game.Do("frames 3");
				Assert.True(Car.timeTrailEnded);
			}
		}

		[Fact]
		public void AChallengeIsWonOverItsDistanceAndLostWhenTimeRunsOut()
		{
			using (Game game = Drive("select_challenge"))
			{
				string start = game.Do(Accelerator + "10", "screen");
				// The regex requires a distance left below 1 km, shown with two decimals.
				Assert.Matches("distance_text \"DISTANCE LEFT\\\\n0\\.[0-9]{2} Km\"", start);
				HitTraffic(game);
				// A crash in a challenge takes time off the clock, and the new time shows after
				// one frame.
				Assert.Contains("timetrial_text \"85\"", game.Do("frames 1", "screen"));
				string board = game.Do(Accelerator + "20", "wait 2", "screen");
				Assert.Contains("challengeStatus_titile \"LEVEL COMPLETED !!!\"", board);
				Assert.Contains("challenge_cash \"250\"", board);
				// Winning adds the 250 reward to the 1000 stored by Drive and raises the level
				// from 1 to 2.
				Assert.Equal(1250, game.Int("TotalCoins"));
				Assert.Equal(2, game.Int("Challenge_Level"));
			}
			// The second run starts on fresh prefs, so the level is 1 again before time runs out.
			using (Game game = Drive("select_challenge"))
			{
				Clock.decreaseTimeCount(100);
				string board = game.Do("wait 2", "screen");
				Assert.Contains("challengeStatus_titile \"TIME UP !!!\"", board);
				Assert.Equal(1000, game.Int("TotalCoins"));
				// A lost challenge pays nothing and leaves the level unchanged.
				Assert.Equal(1, game.Int("Challenge_Level", 1));
			}
		}

		[Fact]
		public void TheDailyBonusRunPaysTheCashItGathers()
		{
			using (Game game = Drive("bonus_Active"))
			{
				game.Do(Accelerator + "10");
				// bonusCash is a float, and the labels show it rounded.
				int cash = Mathf.RoundToInt(Car.bonusCash);
				Assert.True(cash > 100);
				Assert.Contains("DailyBonus_Cash \"SPEED CASH\\n" + cash + "\"", game.Screen());
				string board = game.Do("wait 95", "screen");
				int bonus = Mathf.RoundToInt(Car.bonusCash);
				Assert.Contains(" + " + bonus + ")\"", board);
				// The total exceeds 1000 plus the bonus, so the run's own cash was paid as well.
				Assert.True(game.Int("TotalCoins") > 1000 + bonus);
				// The bonus stays stored after its run; a police chase next has bonus cash but no score board.
				game.Do("mode PoliceChase", "load PlayGame", "wait 5");
				Assert.True(Car.bonusCash > 0f);
				// No log entry may name CarControl_MyScript.FixedUpdate while bonus cash is
				// carried into a mode without a bonus board.
				Assert.DoesNotContain("CarControl_MyScript.FixedUpdate", game.Log);
			}
		}

		[Fact]
		public void APoliceChaseCountsCapturesOnceAndEndsOnItsBoard()
		{
			using (Game game = Drive("PoliceChase"))
			{
				TheifCar_Script thief = Find<TheifCar_Script>();
				Assert.True(thief.gameObject.activeInHierarchy);
				// The thief starts more than 50 ahead of the car. Putting the car on the thief
				// captures it within six frames.
				Assert.True(thief.transform.position.z > Car.transform.position.z + 50f);
				Car.transform.position = thief.transform.position;
				string caught = game.Do("frames 6", "screen");
				Assert.Equal(1, Car.policeCar_Killed);
				Assert.Contains("killed_text \"CAPTURED\\n1\"", caught);
				Assert.Contains("\"CAPTURED\"", caught);
				Assert.Contains("timetrial_text \"110\"", caught);

				// The thief is active again three seconds later. Moving it 400 ahead loses it
				// without adding a second capture.
				game.Do("wait 3");
				Assert.True(thief.gameObject.activeInHierarchy);
				thief.transform.position = Car.transform.position + new Vector3(0f, 0f, 400f);
				Assert.Contains("\"CRIMINAL LOST\"", game.Do("frames 3", "screen"));
				Assert.Equal(1, Car.policeCar_Killed);

				string board = game.Do("wait 110", "screen");
				Assert.Contains("PoliceChaseStatus_titile \"TIME UP !!!\"", board);
				Assert.Contains("PoliceChase_cash \"250\"", board);
				// As in a challenge, the board pays 250 on top of the 1000, giving 1250.
				Assert.Equal(1250, game.Int("TotalCoins"));
			}
		}

		[Fact]
		public void TheOneOnOneOpponentRacesBrakesForTrafficAndACrashLoses()
		{
			using (Game game = new Game().Home())
			{
				// Two seconds in, the countdown is still running and both cars stand level.
				game.Do("mode OneOnOne", "load PlayGame", "wait 2");
				OpponentCar_MyScript opponent = Find<OpponentCar_MyScript>();
				Assert.Equal(Car.transform.position.z, opponent.transform.position.z);
				game.Do("wait 6");
				Assert.True(opponent.transform.position.z > Car.transform.position.z + 30f);

				Rigidbody body = opponent.GetComponent<Rigidbody>();
				Assert.True(body.velocity.z > 15f);
				TrafficScript traffic = EngineHost.SceneObjects.Select(o => EngineHost.Has<TrafficScript>(o)).First(t => t != null && t.gameObject.activeInHierarchy);
				// Traffic 6 ahead in the opponent's lane brings its speed from above 15 down to
				// between 12 and 13.
				traffic.transform.position = opponent.transform.position + new Vector3(0f, 0f, 6f);
				traffic.temp_xposition = opponent.transform.position.x;
				game.Do("frames 3");
				Assert.InRange(body.velocity.z, 12f, 13f);

				// The brake and turn checks mind traffic, not the player's car, coming in or going out.
				traffic.transform.position = opponent.transform.position + new Vector3(0f, 0f, 40f);
				// With traffic far ahead and the player's car close, neither check trips. Traffic
				// at 16 ahead trips the turn check, and putting the player's car beside the
				// opponent does not clear it.
				Car.transform.position = opponent.transform.position + new Vector3(0f, 0f, 8f);
				game.Do("frames 2");
				Assert.False(opponent.brakeCheck_Collison || opponent.turnCheck_Collison);
				traffic.transform.position = opponent.transform.position + new Vector3(0f, 0f, 16f);
				game.Do("frames 2");
				Assert.True(opponent.turnCheck_Collison);
				Car.transform.position = opponent.transform.position + new Vector3(-8f, 0f, 0f);
				game.Do("frames 2");
				Assert.True(opponent.turnCheck_Collison);

				game.Do(Accelerator + "3");
				HitTraffic(game);
				// A crash in one on one ends the race as a loss.
				Assert.Contains("OneOnOneStatus_titile \"YOU LOSE !!!\"", game.Do("wait 2", "screen"));
			}
		}

		[Fact]
		public void EachSettingBringsItsEffectsAndItsOwnHighScore()
		{
			using (Game game = Drive("TimeTrail", "Night"))
			{
				// At night the car body gets a single child, the headlights, and the road uses the
				// night material.
				Assert.Equal("headlights(Clone)", Children(Car.carbody).Single().name);
				Assert.Equal("nightroad_material", Find<DestroyRoadOnCarPass>().GetComponent<Renderer>().materials[0].name);
				game.Do("wait 102");
				Assert.True(game.Int("TimeTrail_2_Night_Highscore") > 0);
				// The Day key reads -1, so the night run stored its high score only under its own
				// key.
				Assert.Equal(-1, game.Int("TimeTrail_2_Day_Highscore"));
			}
			using (Game game = Drive("Endless", "Rain"))
			{
				// Rain and snow put their particles under the camera. The storm light is between 4
				// and 8 one second in.
				Assert.Equal("rain_particles(Clone)", Children(Camera.main.gameObject).First(t => t.name.EndsWith("particles(Clone)")).name);
				PlayStromSound storm = GameObject.FindGameObjectWithTag("RainStrom").GetComponent<PlayStromSound>();
				game.Do("wait 1");
				Assert.InRange(storm.strom_light.intensity, 4f, 8f);
			}
			using (Game game = Drive("Endless", "Snow"))
			{
				Assert.Equal("snow_particles(Clone)", Children(Camera.main.gameObject).First(t => t.name.EndsWith("particles(Clone)")).name);
				Assert.Equal("snowroad_material", Find<DestroyRoadOnCarPass>().GetComponent<Renderer>().materials[0].name);
				// No log entry may name CreateTerrian_MyScript in the snow setting.
				Assert.DoesNotContain("CreateTerrian_MyScript", game.Log);
			}
		}
	}
}
