/*
 * Drives the game through its menus with prefs set as an earlier run would have left them. It
 * checks that coins are taken and items granted only when the purchase and upgrade rules allow,
 * and that the daily bonus opens only once its time has passed. Each test starts a Game at the
 * home screen, seeds keys, clicks through screens, then reads the printed screen, the scene name
 * and the prefs back.
 */
using System;
using System.Globalization;
using Xunit;
using static Tests.Menus;

namespace Tests
{
	public class MenuRulesTests
	{
		[Fact]
		public void TooFewCoinsLeaveCoinsAndOwnershipAndOfferToBuyCash()
		{
			using (Game game = new Game().Home())
			{
				// The coins are seeded before the garage opens, so the garage starts with 5000.
				game.Set("TotalCoins", 5000);
				game.Garage().Do("click nextCar_img", "frames 1", "click nextCar_img", "frames 1", BuyCar);
				string prompt = game.Do(Yes, "screen");
				Assert.Contains("text popup_title \"You do not have enough cash. Buy more cash?\"", prompt);
				Assert.Equal(5000, game.Int("TotalCoins"));
				// The -1 is Game.Int's fallback for a key that is absent or not an int, so it
				// shows that the car was never marked as bought.
				Assert.Equal(-1, game.Int("Vintage_BaseCar_purchased"));
				game.Do(Yes, "frames 2");
				Assert.Equal("BillingImplementationExample", game.Scene);
			}
		}

		[Fact]
		public void AnUpgradeStopsAtItsMaximumLevelAndThenTakesNothing()
		{
			using (Game game = new Game().Home())
			{
				game.Set("Van_speed_upgradelevel", 4);
				game.Garage().Do("click upgrade_speed", Yes);
				Assert.Equal(5, game.Int("Van_speed_upgradelevel"));
				// Reaching level 5 still leaves 6000 coins, and the later asserts check that this
				// total and the level stay unchanged once the button is no longer interactable.
				Assert.Equal(6000, game.Int("TotalCoins"));

				string max = game.Screen();
				Assert.Contains("ui-button upgrade_speed (not interactable)", max);
				Assert.DoesNotContain("speed_coins", max);
				Assert.Contains("button upgrade_speed is not interactable", game.Do("click upgrade_speed"));
				Assert.Equal(6000, game.Int("TotalCoins"));
				Assert.Equal(5, game.Int("Van_speed_upgradelevel"));
			}
		}

		[Fact]
		public void TheDailyBonusStaysLockedUntilItsTimeIsPast()
		{
			using (Game game = new Game().Home())
			{
				// The time is written with the current culture's DateTime.ToString, and it is read
				// back with the same culture below. Because a few moments pass between setting it
				// and reading it, a time 90 minutes ahead shows as 01:29:xx.
				game.Set("DailyBonusTime", DateTime.Now.AddMinutes(90).ToString());
				string locked = game.ModeSelect().Screen();
				Assert.Contains("text dailybonus_text \"DAILY BONUS\\n( 01:29:", locked);
				game.Do("click bonus_DeActive", "frames 2");
				Assert.Equal("SelectGameMode", game.Scene);
				Assert.Equal(-1, game.Int("DailyBonus"));

				game.Set("DailyBonusTime", DateTime.Now.AddSeconds(-1).ToString());
				game.Do("click empty_texture", "frames 2", Play, "frames 3");
				Assert.Contains("text dailybonus_text \"DAILY BONUS\\n(SPEED CASH)\"", game.Screen());
				game.Do("click bonus_Active", "frames 2");
				Assert.Equal("PlayGame", game.Scene);
				Assert.Equal(1, game.Int("DailyBonus"));
				Assert.Equal("TimeTrail", game.Str("GameMode"));
				TimeSpan left = DateTime.Parse(game.Str("DailyBonusTime"), CultureInfo.CurrentCulture) - DateTime.Now;
				// Taking the bonus sets the next bonus time about 12 hours ahead; the lower bound
				// leaves six minutes for the test to run.
				Assert.InRange(left.TotalHours, 11.9, 12.0);

				// This second Game reuses the same prefs file, so it starts the way a restarted
				// game would and finds the lock still running at 11:59:xx.
				Game later = new Game(game).Home().ModeSelect();
				Assert.Contains("text dailybonus_text \"DAILY BONUS\\n( 11:59:", later.Screen());
				Assert.Contains("button bonus_DeActive", later.Screen());
			}
		}

		[Fact]
		public void AWheelOrPaintBoughtOnceIsNotChargedAgain()
		{
			using (Game game = new Game().Home().Garage())
			{
				game.Do("click wheels_tab", "click wheel5_lock", Yes, "click paint_tab", "click paint5", Yes);
				Assert.Equal(6000, game.Int("TotalCoins"));

				game.Do(Back, "frames 2");
				game.Garage().Do("click wheels_tab");
				// Once the wheel is bought, its lock and price buttons are gone, and picking it
				// again opens no popup and takes no coins.
				Assert.Contains("no button wheel5_lock on screen", game.Do("click wheel5_lock", "click wheel5_price"));
				Assert.Contains("ui-button wheel5\n", game.Screen());
				game.Do("click paint_tab", "click paint5");
				Assert.Contains("no button popup_empty", game.Do(Yes));
				Assert.Equal(6000, game.Int("TotalCoins"));
			}
		}
	}
}
