/*
 * Tests for the menu scenes. Each test drives a Game with text commands such as click, frames,
 * key, load and screen, then checks the printed screen text, the current scene name and the stored
 * prefs. Most tests start at the home screen through Home() and chain the Menus helpers Garage,
 * ModeSelect, At and Pref on the same game. A Game built from an earlier one starts on that game's
 * prefs, which lets a test check what a later start reads. Tour walks every menu screen in one
 * fixed order and collects the worded labels, so runs in different languages can be compared label
 * by label.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Menus;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public void OptionsStoreEachToggleRedrawItsBoxAndGoBack()
		{
			using (Game game = new Game().Home())
			{
				// The home screen's second button passes through the loading screen to the options
				// screen; two frames are needed before its buttons are drawn and At can find them.
				game.Do("click empty 2", "frames 2");
				// Each toggle at its place: the pref it stores and the box drawn there after.
				var toggles = new (int x, int y, string key, object value, string box)[]
				{
					(640, 109, "GameMusic", 0, "unchecked_img"),
					(640, 109, "GameMusic", 1, "checked_img"),
					(640, 181, "GameSound", 0, "unchecked_img"),
					(640, 253, "AccelerationType", "Automatic", "checked_img"),
					(832, 325, "OppositeTraffic", "RightSide", "checked_img"),
					(640, 397, "GameQuality", "High", "checked_img"),
					(1024, 397, "GameQuality", "Low", "checked_img"),
					(832, 433, "ControlType", "BUTTONS", "button_checked_img"),
				};
				// The order of the entries matters because each click changes the state the next
				// one sees. For example, the first click at 640, 109 stores GameMusic 0 and draws
				// an unchecked box, and the second click at the same place stores 1 and draws a
				// checked box.
				foreach (var t in toggles)
				{
					// At looks a button up by its place among those drawn in the last frame, so
					// the screen must have been redrawn since the previous click; the "frames 1"
					// of the check below does that.
					game.Do(At(t.x, t.y));
					Assert.Equal(t.value, game.Pref(t.key));
					// The trailing comma after the y value makes the match stop before the width,
					// so only the box's name and place are compared.
					Assert.Contains("button " + t.box + " (x " + t.x + ", y " + t.y + ",", game.Do("frames 1", "screen"));
					// A MenuMusic-tagged object exists only while music is on, so the count is 1
					// when GameMusic is 1 and 0 when it is 0.
					Assert.Equal(game.Int("GameMusic"), GameObject.FindGameObjectsWithTag("MenuMusic").Length);
				}
				// The quality box at 832, 397 appears nowhere in the list, so it stays unchecked
				// after High and then Low were picked.
				Assert.Contains("button unchecked_img (x 832, y 397,", game.Screen());

				// High quality: the medium settings with bloom on, on each screen that sets them.
				Action high = () => Assert.Equal((AnisotropicFiltering.Enable, 8, 0, true), (QualitySettings.anisotropicFiltering,
					QualitySettings.antiAliasing, QualitySettings.masterTextureLimit, Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled));
				// The list left the quality at Low, so High is clicked again before leaving the
				// options.
				game.Do(At(640, 397), "click home_empty", "frames 2");
				Assert.Equal("HomeScreen", game.Scene);
				high();
				// Escape from the options returns to the home screen. The quality is checked again
				// on the home screen, in the garage and in PlayGame, because each of these scenes
				// applies the settings itself.
				game.Do("click empty 2", "frames 2", "key escape", "frames 2");
				Assert.Equal("HomeScreen", game.Scene);
				game.Garage();
				high();
				game.Do("load PlayGame", "frames 2");
				high();
			}
		}

		/// <summary>
		/// The starting cash is 10000. Buying the 10000 car leaves 0, selling it pays back half,
		/// 5000, and the upgrade and paint each cost 1000, so the totals run 10000, 0, 5000, 4000
		/// and 3000.
		/// </summary>
		[Fact]
		public void TheGarageBrowsesSellsBuysAndUpgrades()
		{
			using (Game game = new Game().Home().Garage())
			{
				string van = game.Screen();
				Assert.Contains("mesh Van(Clone) \"Van\"", van);
				Assert.Contains("text totalcoins_text \"TOTAL CASH: 10000\"", van);
				Assert.Contains("texture speed_bar (x 0, y 0, w 166,", van);
				Assert.Contains("text play_Text \"PLAY\"", van);
				// An owned car that cannot be sold shows no price at all.
				Assert.DoesNotContain("carprice", van);

				// Two steps forward reach a car for sale. The Play button is not drawn there, and
				// its slot holds Buy instead, which is why Play and BuyCar are the same command.
				string forSale = game.Do("click nextCar_img", "frames 1", "click nextCar_img", "frames 1", "screen");
				Assert.Contains("mesh Vintage_BaseCar(Clone)", forSale);
				Assert.Contains("text carprice \"PRICE: 10000\"", forSale);
				Assert.DoesNotContain("play_Text", forSale);
				Assert.Contains("\"Buy this car for 10000 coins?\"", game.Do(BuyCar, "screen"));
				string owned = game.Do(Yes, "frames 1", "screen");
				Assert.Equal(0, game.Int("TotalCoins"));
				Assert.Equal(1, game.Int("Vintage_BaseCar_purchased"));
				// Once bought, the car moves to the row of an owned car that can be sold, and the
				// sell price is shown.
				Assert.Contains("text carsellprice \"PRICE: 5000\"", owned);
				Assert.Contains("\"Sell this car for 5000 coins?\"", game.Do(SellCar, "screen"));
				game.Do(Yes, "frames 1");
				Assert.Equal(5000, game.Int("TotalCoins"));
				// A bought car is stored as the int 1, while paint and wheel purchases below are
				// stored as the string "true".
				Assert.Equal(0, game.Int("Vintage_BaseCar_purchased"));

				// Two steps back return to the first car, and SelectedCar follows whatever car is
				// shown.
				game.Do("click prevCar_img", "frames 1", "click prevCar_img", "frames 1");
				Assert.Equal("Van", game.Str("SelectedCar"));
				Assert.Contains("\"Upgrade speed for 1000 coins?\"", game.Do("click upgrade_speed", "screen"));
				string upgraded = game.Do(Yes, "screen");
				Assert.Equal(4000, game.Int("TotalCoins"));
				// The upgrade moves the level to 2, doubles the next price to 2000 and widens the
				// speed bar from 166 to 173.
				Assert.Equal(2, game.Int("Van_speed_upgradelevel"));
				Assert.Contains("ui-text speed_coins \"2000\"", upgraded);
				Assert.Contains("texture speed_bar (x 0, y 0, w 173,", upgraded);

				game.Do("click paint_tab", "click paint4", Yes);
				Assert.Equal("true", game.Str("Van_paint4_purchased"));
				Assert.Equal(3000, game.Int("TotalCoins"));
			}
		}

		/// <summary>
		/// Wheel purchases are kept per car under a key that begins with the car's name. A wheel
		/// bought for one car stays locked for the next car, and two wheels bought for two cars
		/// take the cash from 10000 to 8500.
		/// </summary>
		[Fact]
		public void TheWheelShopFollowsTheCarShownAfterNext()
		{
			using (Game game = new Game().Home().Garage())
			{
				game.Do("click wheels_tab", "click wheel3_lock", Yes);
				Assert.Equal("true", game.Str("Van_wheel3_purchased"));
				// The newline makes the match exact, so an unlocked "wheel3" button counts but
				// "wheel3_lock" does not.
				Assert.Contains("ui-button wheel3\n", game.Screen());

				game.Do("click nextCar_img", "frames 1", "click wheel4_lock", Yes, "frames 1");
				Assert.Equal("true", game.Str("Trolly_wheel4_purchased"));
				// Str gives null for a key that was never stored.
				Assert.Null(game.Str("Van_wheel4_purchased"));
				Assert.Equal(8500, game.Int("TotalCoins"));
				string trolly = game.Screen();
				Assert.Contains("ui-button wheel4\n", trolly);
				Assert.DoesNotContain("wheel4_lock", trolly);
				Assert.Contains("ui-button wheel3_lock", trolly);
			}
		}

		/// <summary>
		/// Play and BuyCash use the second and third places of the owned car's row. Back and the
		/// escape key both lead home.
		/// </summary>
		[Theory]
		[InlineData(Play, "SelectGameMode")]
		[InlineData(FreeCash, "FreeCash")]
		[InlineData(BuyCash, "BillingImplementationExample")]
		[InlineData(Back, "HomeScreen")]
		[InlineData("key escape", "HomeScreen")]
		public void TheGarageLeadsOn(string button, string scene)
		{
			using (Game game = new Game().Home().Garage())
			{
				game.Do(button, "frames 2");
				Assert.Equal(scene, game.Scene);
			}
		}

		[Fact]
		public void TheModeSelectShowsCashAndLevelAndOpensEachMode()
		{
			using (Game game = new Game().Home())
			{
				// The level is stored before the mode select loads, because the screen reads it
				// when it is shown.
				game.Set("Challenge_Level", 3);
				string modes = game.ModeSelect().Screen();
				Assert.Contains("text totalcoins \"TOTAL CASH: 10000\"", modes);
				Assert.Contains("text challenge_text \"CHALLENGES\\n(LEVEL-3)\"", modes);

				// The time-trial tile opens the same endless setting screen as the one-way tile.
				// Only the GameMode pref tells the two apart, and it is stored under the spelling
				// "TimeTrail".
				game.Do("click select_timetrail", "frames 2");
				Assert.Equal("SelectEndlessMode", game.Scene);
				Assert.Equal("TimeTrail", game.Str("GameMode"));
				game.Do("click empty_texture", "frames 2", "click select_oneway", "frames 2");
				Assert.Equal("SelectEndlessMode", game.Scene);
				Assert.Equal("Endless", game.Str("GameMode"));
				// From the setting screen, one back press returns to the mode select and a second
				// returns to the garage.
				game.Do("click empty_texture", "frames 2", "click empty_texture", "frames 2");
				Assert.Equal("CarUpgrade", game.Scene);

				// The challenge tile skips the setting screen, goes straight to PlayGame and
				// stores DailyBonus as 0.
				game.Do(Play, "frames 2", "click select_challenge", "frames 2");
				Assert.Equal("PlayGame", game.Scene);
				Assert.Equal("Challenge", game.Str("GameMode"));
				Assert.Equal(0, game.Int("DailyBonus"));
			}
		}

		[Fact]
		public void TheEndlessSettingShowsBothHighScoresAndStartsTheRun()
		{
			using (Game game = new Game().Home())
			{
				// High-score keys combine the mode, the number of drive directions and the
				// setting, as in Endless_1_Day_Highscore.
				game.Set("Endless_1_Day_Highscore", 1234);
				game.Set("Endless_2_Day_Highscore", 5678);
				string setting = game.ModeSelect().Do("click select_oneway", "frames 2", "screen");
				Assert.Contains("text endless_one_text \"HIGHSCORE\\n1234\"", setting);
				Assert.Contains("text endless_two_text \"HIGHSCORE\\n5678\"", setting);

				// Picking two-way stores DriveDirections 2 and always uses the Day setting.
				game.Do("click select_twoway", "frames 2");
				Assert.Equal("PlayGame", game.Scene);
				Assert.Equal(2, game.Int("DriveDirections"));
				Assert.Equal("Day", game.Str("Atmosphere"));
			}
		}

		[Fact]
		public void TheLocationShowsTheHighScoresOfTheModeAndStartsInTheSettingPicked()
		{
			using (Game game = new Game().Home())
			{
				// The picker builds its high-score keys from the stored GameMode and
				// DriveDirections, so the values set here make it read TimeTrail_2_Snow_Highscore.
				game.Set("GameMode", "TimeTrail");
				game.Set("DriveDirections", 2);
				game.Set("TimeTrail_2_Snow_Highscore", 777);
				string picker = game.Do("load SelectLocation", "frames 2", "screen");
				Assert.Contains("text snow_highscore \"HIGHSCORE\\n777\"", picker);
				Assert.Contains("text titleText \"SELECT LOCATION\"", picker);
				// None of these four prefs is set by the test, so they are 1 only because loading
				// the picker stores them.
				Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Desert", "Snow", "Night", "Rain" }.Select(s => game.Int(s + "ModePurchased")));

				// Back from the picker leads to the mode select, not to the setting screen.
				game.Do("click empty_texture", "frames 2");
				Assert.Equal("SelectGameMode", game.Scene);
				game.Do("load SelectLocation", "frames 2", "click select_snow", "frames 2");
				Assert.Equal("PlayGame", game.Scene);
				Assert.Equal("Snow", game.Str("Atmosphere"));
			}
		}

		/// <summary>
		/// Each of the four link buttons opens its page once and pays 2000, so the cash goes from
		/// 10000 to 18000 and each _Like pref becomes 1.
		/// </summary>
		[Fact]
		public void FreeCashPaysEachLikeOnce()
		{
			using (Game game = new Game().Home().Garage())
			{
				Assert.Contains("text facebook_title \"CASH: 2000\"", game.Do(FreeCash, "frames 2", "screen"));
				// Do returns the host's output for all four clicks together, and the OpenURL lines
				// are read from that output.
				string likes = game.Do("click empty_texture 1", "click empty_texture 2", "click empty_texture 3", "click empty_texture 4");
				Assert.Contains("OpenURL https://www.facebook.com/examplestudio", likes);
				Assert.Contains("OpenURL https://twitter.com/examplestudio", likes);
				Assert.Contains("OpenURL https://plus.google.com/000000000000000000000", likes);
				Assert.Contains("OpenURL https://i.instagram.com/examplestudio/", likes);
				Assert.Equal(18000, game.Int("TotalCoins"));
				Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Facebook", "Twitter", "GooglePlus", "Instagram" }.Select(s => game.Int(s + "_Like")));

				// With the _Like prefs already at 1, clicking again opens nothing and pays
				// nothing.
				Assert.DoesNotContain("OpenURL", game.Do("click empty_texture 1", "click empty_texture 4"));
				Assert.Equal(18000, game.Int("TotalCoins"));
				// The fifth button returns to the garage.
				game.Do("click empty_texture 5", "frames 2");
				Assert.Equal("CarUpgrade", game.Scene);
			}
		}

		[Fact]
		public void TheAndroidPurchaseScreenShowsTheItemsAndPrices()
		{
			using (Game game = new Game().Home())
			{
				// The home screen's third button opens the purchase screen. With the default
				// platform, its labels are drawn as meshes.
				string shop = game.Do("click empty 3", "frames 2", "screen");
				Assert.Contains("mesh twentyfive_title \"CASH: 25000\"", shop);
				Assert.Contains("mesh eight_hundred_btn_text \"BUY 9.99$\"", shop);
				Assert.Contains("mesh removeads_title \"REMOVE ADS+10000\"", shop);
				Assert.Contains("mesh doublecash_btn_text \"BUY 1.99$\"", shop);
			}
		}

		[Fact]
		public void TheIPhonePurchaseScreenShowsRestoreAndNotesAndHidesWhatIsOwned()
		{
			// On the iPhone platform, the purchase screen draws text labels and adds the restore
			// button and a note.
			using (Game game = new Game(RuntimePlatform.IPhonePlayer).Home())
			{
				string shop = game.Do("click empty 3", "frames 2", "screen");
				Assert.Contains("text restore_title \"RESTORE PURCHASES\"", shop);
				Assert.Contains("text note \"Purchases already made can be restored\\n", shop);
				Assert.Contains("text removeads_title \"REMOVE ADS + 10000\"", shop);
				Assert.Contains("text doublecash_title \"DOUBLE CASH + 10000\"", shop);

				// These prefs go into the store that the owner game starts from, so the owner game
				// sees ads removed and double cash already bought.
				game.Set("ShowAds", "false");
				game.Set("DoubleCash", "true");
				using (Game owner = new Game(game, RuntimePlatform.IPhonePlayer).Home())
				{
					// The garage's BuyCash button on this platform opens a separate billing scene.
					string owned = owner.Garage().Do(BuyCash, "frames 2", "screen");
					Assert.Equal("BillingExample_IOS", owner.Scene);
					Assert.Contains("text twentyfive_title \"CASH: 25000\"", owned);
					Assert.DoesNotContain("removeads", owned);
					Assert.DoesNotContain("doublecash", owned);
				}
			}
		}

		[Fact]
		public void EveryLabelFollowsTheLanguageSwitch()
		{
			// The German file is written as a copy of the English file with "ä" added after each
			// "=". A line a=b becomes a=äb, so every label that comes from this file contains "ä"
			// and labels can be told apart by that one letter.
			string german = Path.Combine(AppContext.BaseDirectory, "Languages", "DE.txt");
			string english = Path.Combine(AppContext.BaseDirectory, "Languages", "EN.txt");
			File.WriteAllLines(german, File.ReadAllLines(english).Select(l => l.Replace("=", "=ä")));
			// The machine's UI culture is saved here and restored in the finally block, together
			// with deleting the written file, so later tests see neither change.
			CultureInfo machine = CultureInfo.CurrentUICulture;
			try
			{
				// The de-DE UI culture makes a fresh start pick the German file.
				CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
				using (Game game = new Game().Home())
				{
					string[] first = Tour(game);
					// More than 80 labels shows that the tour really went across the screens, and
					// that every label was not left out by the filter.
					Assert.True(first.Length > 80);
					Assert.All(first, l => Assert.Contains("ä", l));
					// Later starts on the same prefs (the earlier game deletes them when done).
					Game again = new Game(game).Home();
					// The game below is not disposed here, because the outer game deletes the
					// shared prefs when its using block ends.
					again.Do("click empty 2", "frames 2");
					// The button at 832, 577 on the options screen stores EN, and the English
					// labels then replace the German ones on every screen.
					again.Do(At(832, 577), "frames 2", "click home_empty", "frames 2");
					Assert.Equal("EN", again.Str("Language"));
					string[] switched = Tour(again);
					// The same count shows that both tours passed the same labels.
					Assert.Equal(first.Length, switched.Length);
					Assert.All(switched, l => Assert.DoesNotContain("ä", l));

					Game back = new Game(again).Home();
					back.Do("click empty 2", "frames 2");
					// The button at 640, 577 switches the language back to DE.
					back.Do(At(640, 577), "frames 2", "click home_empty", "frames 2");
					Assert.Equal("DE", back.Str("Language"));
					Assert.All(Tour(back), l => Assert.Contains("ä", l));
				}
			}
			finally
			{
				CultureInfo.CurrentUICulture = machine;
				File.Delete(german);
			}
		}

		// Every worded label of every menu screen, from the home screen to the purchase screen.
		static string[] Tour(Game game)
		{
			// Each step starts from the screen the previous step ended on, so the order cannot
			// change. The tour goes home, loading, options, garage, the upgrade popup, the
			// free-cash screen, back to the garage, the mode select, the setting screen and the
			// location picker, then back twice to the garage and on to the purchase screen.
			string screens = game.Screen()
				+ game.Do("click empty 2", "frames 1", "screen")                 // Loading
				+ game.Do("frames 1", "screen")                                 // Options
				+ game.Do("click home_empty", "frames 2", "click empty 1", "frames 2", "screen")
				+ game.Do("click upgrade_speed", "screen")                       // the popup
				+ game.Do(No, FreeCash, "frames 2", "screen")
				+ game.Do("click empty_texture 5", "frames 2", Play, "frames 2", "screen")
				+ game.Do("click select_oneway", "frames 2", "screen")
				+ game.Do("load SelectLocation", "frames 2", "screen")
				+ game.Do("click empty_texture", "frames 2", "click empty_texture", "frames 2", BuyCash, "frames 2", "screen");
			// Checking the end scene shows that no step went astray along the way.
			Assert.Equal("BillingImplementationExample", game.Scene);
			// Only worded label lines are kept, cut from their first quote. Spawned objects, such
			// as the car mesh "Van(Clone)", and labels without any letter, such as cash amounts,
			// are dropped because they do not come from the language file.
			return screens.Split('\n')
				.Where(l => (l.StartsWith("text ") || l.StartsWith("mesh ") || l.StartsWith("ui-text ")) && !l.Contains("(Clone)"))
				.Select(l => l.Substring(l.IndexOf('"')))
				.Where(text => text.Any(char.IsLetter))
				.ToArray();
		}
	}
}
