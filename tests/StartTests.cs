/*
 * xUnit tests drive a Game harness with text commands (wait, frames, load, click) and assert on
 * the returned log, the screen dump, saved prefs and the current scene. They cover the splash fade
 * into the home screen, Loading's routing by the LoadLevel pref, first-start defaults and buttons,
 * and the platform-specific Remove Ads button. A Game built from another sees that game's prefs,
 * which models a later start.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void SplashFadesItsTextInAndOutThenOpensTheHomeScreen()
		{
			using (Game game = new Game())
			{
				// Waits add up, so these checks fall at one second and then at 2.5 seconds; the
				// lower second alpha shows the text is fading out by then.
				Assert.Contains("splash_text \"\" alpha 0.60", game.Do("wait 1", "screen"));
				Assert.Contains("splash_text \"\" alpha 0.52", game.Do("wait 1.5", "screen"));
				string run = game.Do("wait 1");
				Assert.Contains("scene HomeScreen", run);
				// After 3.5 seconds the splash goes straight to HomeScreen without passing through
				// Loading.
				Assert.DoesNotContain("scene Loading", run);
			}
		}

		[Fact]
		public void LoadingShowsLoadingAndOpensTheSceneTheLoadLevelPrefNames()
		{
			using (Game game = new Game())
			{
				game.Set("LoadLevel", "Options");
				// One frame is enough for Loading to read the pref and switch scenes.
				Assert.Contains("text loadingText \"LOADING....\"", game.Do("load Loading", "frames 1", "screen"));
				Assert.Equal("Options", game.Scene);
			}
		}

		[Fact]
		public void LoadingWithNoLoadLevelPrefOpensTheHomeScreen()
		{
			using (Game game = new Game())
			{
				game.Do("load Loading", "frames 1");
				Assert.Equal("HomeScreen", game.Scene);
			}
		}

		[Fact]
		public void TheFirstStartGrantsCoinsAndTheHomeScreenLeadsOn()
		{
			using (Game game = new Game().Home())
			{
				Assert.Equal(10000, game.Int("TotalCoins"));
				Assert.Equal(0, game.Int("NewUser"));
				Assert.Equal("Medium", game.Str("GameQuality"));
				Assert.Equal("EN", game.Str("DefaultLanguage"));
				string screen = game.Screen();
				Assert.Contains("\"PLAY\"", screen);
				Assert.Contains("\"OPTIONS\"", screen);
				Assert.Contains("\"REMOVE ADS\"", screen);
				Assert.Contains("OpenURL https://www.facebook.com/examplegamestudio", game.Do("click home_facebook", "click home_twitter", "click home_googleplus", "click home_rate"));
				Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic"));

				// Clicking the first unnamed button stores CarUpgrade in LoadLevel and then routes
				// through Loading.
				Assert.Contains("scene Loading", game.Do("click empty 1", "frames 1"));
				Assert.Equal("CarUpgrade", game.Str("LoadLevel"));
				Assert.Equal("CarUpgrade", game.Scene);
				// Menu music must survive the scene change without being duplicated.
				Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic"));
			}
		}

		[Fact]
		public void ASecondStartGrantsNoCoinsAgainAndKeepsOneMenuMusic()
		{
			using (Game first = new Game().Home())
			{
				first.Set("TotalCoins", 250);
				using (Game second = new Game(first).Home())
				{
					Assert.Equal(250, second.Int("TotalCoins"));
					second.Do("click empty 2", "frames 2");
					Assert.Equal("Options", second.Scene);
					Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic"));
				}
			}
		}

		[Theory]
		[InlineData(RuntimePlatform.Android, "BillingImplementationExample")]
		[InlineData(RuntimePlatform.IPhonePlayer, "BillingExample_IOS")]
		public void RemoveAdsOpensThePlatformsBillingSceneAndGoesOnceAdsAreRemoved(RuntimePlatform platform, string billing)
		{
			using (Game game = new Game(platform).Home())
			{
				string screen = game.Screen();
				Assert.Contains("text removeAds_Text \"REMOVE ADS\"", screen);
				Assert.Contains("texture removeAds_Back", screen);
				game.Do("click empty 3", "frames 2");
				Assert.Equal(billing, game.Scene);

				game.Set("ShowAds", "false");
				using (Game noAds = new Game(game, platform).Home())
				{
					screen = noAds.Screen();
					Assert.DoesNotContain("removeAds", screen);
					// Splitting on the marker yields one more part than matches, so three parts
					// mean two unnamed buttons remain.
					Assert.Equal(2, screen.Split("button empty ").Length - 1);
				}
			}
		}
	}
}
