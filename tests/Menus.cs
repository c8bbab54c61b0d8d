using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The menu screens as the player reaches them, and the garage's and popup's buttons.</summary>
	static class Menus
	{
		// The garage's GUI buttons share one texture; these are their places in the row drawn for an
		// owned car that cannot be sold (the first two), for a car for sale, and for an owned car
		// that can be sold.
		public const string Back = "click empty_texture 1";
		public const string Play = "click empty_texture 2";
		public const string BuyCar = "click empty_texture 2";
		public const string SellCar = "click empty_texture 3";
		public const string BuyCash = "click empty_texture 3";
		public const string FreeCash = "click empty_texture 4";
		public const string Yes = "click popup_empty 1";
		public const string No = "click popup_empty 2";

		/// <summary>From the home screen's Play to the garage.</summary>
		public static Game Garage(this Game game)
		{
			game.Do("click empty 1", "frames 2");
			Assert.Equal("CarUpgrade", game.Scene);
			return game;
		}

		/// <summary>From the home screen through the garage's Play to the mode select.</summary>
		public static Game ModeSelect(this Game game)
		{
			game.Garage().Do(Play, "frames 2");
			Assert.Equal("SelectGameMode", game.Scene);
			return game;
		}

		/// <summary>Clicks the GUI button drawn last frame at that place, as the screen print shows it.</summary>
		public static string At(int x, int y)
		{
			var drawn = EngineHost.Buttons;
			int i = drawn.ToList().FindIndex(b => b.Value.ToString().StartsWith("(x " + x + ", y " + y + ","));
			Assert.True(i >= 0, "no button at " + x + ", " + y);
			return "click " + drawn[i].Key + " " + drawn.Take(i + 1).Count(b => b.Key == drawn[i].Key);
		}

		/// <summary>The stored value of a pref, an int or a string.</summary>
		public static object Pref(this Game game, string key)
		{
			return (object)game.Str(key) ?? game.Int(key);
		}
	}
}
