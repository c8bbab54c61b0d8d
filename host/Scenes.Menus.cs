using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		static void Options() { }
		static void CarUpgrade() { }
		static void SelectGameMode() { }
		static void SelectEndlessMode() { }
		static void SelectLocation() { }
		static void FreeCash() { }
		static void BillingAndroid() { }
		static void BillingIOS() { }
	}
}
