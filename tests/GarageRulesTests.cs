using UnityEngine;
using Xunit;

namespace Tests
{
	public class GarageRulesTests
	{
		[Fact]
		public void AnUpgradeRaisesTheStoredLevelAndThePriceOfTheNext()
		{
			using (Game game = new Game())
			{
				CarUpgradeLevel_SetandGet garage = new GameObject("garage").AddComponent<CarUpgradeLevel_SetandGet>();
				Assert.Equal("1000", garage.getSpeedUpgradeCoinsRequired("Jeep"));
				garage.upgradeSpeedLevel("Jeep");
				Assert.Equal(2, game.Int("Jeep_speed_upgradelevel"));
				Assert.Equal("2000", garage.getSpeedUpgradeCoinsRequired("Jeep"));
				Assert.Equal(200, garage.getSpeed("Jeep"));
			}
		}
	}
}
