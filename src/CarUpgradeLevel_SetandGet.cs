/*
 * Stores and derives per-car shop and stat data. Upgrade levels and purchase flags live in
 * PlayerPrefs under keys built from the car name. Base stats, steering angles, overtake scores and
 * prices come from fixed switch tables. The bar-width methods add a level bonus to a base stat and
 * divide by a fixed ceiling to get a display fraction, and the Max variants do the same at the top
 * level. The raw stat getters apply level bonuses without that division, and the coin getters
 * price the next upgrade from the current level.
 */
using UnityEngine;

[System.Serializable]
public class CarUpgradeLevel_SetandGet : MonoBehaviour {

    /// <summary>
    /// Ceilings that the bar-width methods divide by; being floats, they make those divisions
    /// floating point even when the numerator is an int.
    /// </summary>
    private float MAX_ACCELERATION = 30;
    private float MAX_SPEED = 250;
    private float MAX_HANDLING = 1.55f;
    private float MAX_BRAKE = 100;
    /// <summary>
    /// Top upgrade level: the coin getters report MAX_REACHED at or above it, and the Max bar
    /// widths and getTopHandling compute stats at it.
    /// </summary>
    private float MAX_UPGRADELEVEL = 5;

    private string MAX_REACHED = "MAX";
    /// <summary>
    /// Coins per current level, so upgrading from level 2 costs 2000.
    /// </summary>
    private float UPGRADECOINS_PERLEVEL = 1000;

	/// <summary>
	/// Reads the current level (1 when never stored) and writes back that level plus one under the
	/// same key; the speed, handling and brake versions follow the same read, increment and write
	/// pattern with their own key suffix.
	/// </summary>
	public virtual void upgradeAccelerationLevel(string carName) {
		int level = getAccelerationLevel (carName);
		level++;
		PlayerPrefs.SetInt (carName + "_acceleration_upgradelevel" , level);
	}
	
	public virtual void upgradeSpeedLevel(string carName) {	
		int level = getSpeedLevel (carName);
		level++;
		PlayerPrefs.SetInt (carName + "_speed_upgradelevel" , level);
	}
	
	public virtual void upgradeHandlingLevel(string carName) {
		int level = getHandlingLevel (carName);
		level++;
		PlayerPrefs.SetInt (carName + "_handling_upgradelevel" , level);
	}
	
	public virtual void upgradeBrakeLevel(string carName) {
		int level = getBrakeLevel (carName);
		level++;
		PlayerPrefs.SetInt (carName + "_brake_upgradelevel" , level);
	}
	
	
	/// <summary>
	/// An absent key returns the default 1, so a car that was never upgraded reads as level 1 and
	/// gets no bonus anywhere.
	/// </summary>
	public virtual int getAccelerationLevel(string carName) {
		return PlayerPrefs.GetInt(carName+"_acceleration_upgradelevel" , 1);
	}
	
	public virtual int getSpeedLevel(string carName) {
		return PlayerPrefs.GetInt(carName+"_speed_upgradelevel" , 1);
	}
	
	public virtual int getHandlingLevel(string carName) {
		return PlayerPrefs.GetInt(carName+"_handling_upgradelevel" , 1);
	}
	
	public virtual int getBrakeLevel(string carName) {
		return PlayerPrefs.GetInt(carName+"_brake_upgradelevel" , 1);
	}
	
	public virtual bool getCarPurchasedOrNot(string carName) {
		
		// Van and Trolly count as owned whatever their stored flag, so setCarAsSold does not
		// change their result; any other car is owned only when the stored flag is exactly 1.
		int carPurchasedStatus = PlayerPrefs.GetInt(carName + "_purchased" , 0);

		if (carPurchasedStatus == 1 || 
		    carName == "Van" || 
		    carName == "Trolly")
			return true;
		else
			return false;
	}
	
	public virtual void setCarAsPurchased(string carName) {
		PlayerPrefs.SetInt(carName + "_purchased" , 1);
	}	
	
	/// <summary>
	/// Writes 0 rather than deleting the key; getCarPurchasedOrNot treats 0 and an absent key the
	/// same.
	/// </summary>
	public virtual void setCarAsSold(string carName) {
		PlayerPrefs.SetInt(carName + "_purchased" , 0);
	}
	
	
	
	/// <summary>
	/// Base acceleration before upgrades; a name not listed falls through to the final return and
	/// gets the Van value 10, as the other tables likewise fall back to their Van row.
	/// </summary>
	public virtual int getCarDefaultAcceleration(string carName) {

		switch (carName) {
		    case "Van"				: return 10; break;
		    case "Trolly"			: return 11; break;
		    case "Vintage_BaseCar"	: return 12; break;
		    case "SmallCar"     	: return 14; break;
		    case "IceCream"     	: return 15; break;
		    case "Container"		: return 14; break;
		    case "School_Van"		: return 15; break;
		    case "Truck_Goods"		: return 14; break;
		    case "Milk_Van"			: return 17; break;
		    case "Truck"			: return 15; break;
		    case "Crane"			: return 16; break;
		    case "Limo"				: return 18; break;
		    case "Jeep"				: return 20; break;
		    case "Sedan"			: return 20; break;
		    case "Swat"				: return 22; break;
		    case "Vintage_Car"		: return 23; break;
		}
		return 10;
	}
	
	public virtual int getCarDefaultSpeed(string carName) {
		switch (carName) {
		    case "Van"				: return 130;break;
		    case "Trolly"			: return 120;break;
		    case "Vintage_BaseCar"	: return 140;break;
		    case "SmallCar"     	: return 135;break;
		    case "IceCream"     	: return 140;break;
		    case "Container"		: return 130;break;
		    case "School_Van"		: return 145;break;
		    case "Truck_Goods"		: return 140;break;
		    case "Milk_Van"			: return 150;break;
		    case "Truck"			: return 165;break;
		    case "Crane"			: return 160;break;
		    case "Limo"         	: return 180;break;
		    case "Jeep"         	: return 195;break;
		    case "Sedan"			: return 200;break;
		    case "Swat"				: return 210;break;
		    case "Vintage_Car"		: return 210;break;
		}
		return 130;
	}
	
	public virtual float getCarDefaultHandling(string carName) {
		switch (carName) {
		    case "Van"				: return 0.6f;break;
		    case "Trolly"			: return 0.7f;break;
		    case "Vintage_BaseCar"	: return 0.6f;break;
		    case "SmallCar"     	: return 0.65f;break;
		    case "IceCream"     	: return 0.75f;break;
		    case "Container"		: return 0.7f;break;
		    case "School_Van"		: return 0.75f;break;
		    case "Truck_Goods"		: return 0.7f;break;
		    case "Milk_Van"			: return 0.75f;break;
		    case "Truck"			: return 0.7f;break;
		    case "Crane"			: return 0.8f;break;
		    case "Limo"				: return 0.8f;break;
		    case "Jeep"				: return 0.85f;break;
		    case "Sedan"			: return 0.9f;break;
		    case "Swat"				: return 0.95f;break;
		    case "Vintage_Car"		: return 1.0f;break;
		}
		return 0.6f;
	}

	public virtual int getCarDefaultBrake(string carName) {
		switch (carName) {
		    case "Van"				: return 40;break;
		    case "Trolly"			: return 44;break;
		    case "Vintage_BaseCar"	: return 46;break;
		    case "SmallCar"     	: return 48;break;
		    case "IceCream"     	: return 50;break;
		    case "Container"		: return 54;break;
		    case "School_Van"		: return 58;break;
		    case "Truck_Goods"		: return 58;break;
		    case "Milk_Van"			: return 60;break;
		    case "Truck"			: return 54;break;
		    case "Crane"			: return 60;break;
		    case "Limo"         	: return 62;break;
		    case "Jeep"         	: return 64;break;
		    case "Sedan"			: return 62;break;
		    case "Swat"				: return 66;break;
		    case "Vintage_Car"		: return 70;break;
		}
		return 40;
	}
	
	public virtual float getAccelerationBarWidth(string carName) {
		int carDefAcc = getCarDefaultAcceleration (carName);
		int carCurrAccLevel = getAccelerationLevel (carName);
		// Each level above 1 adds one point: a Jeep (base 20) at level 3 gives 22, and 22 / 30 ≈
		// 0.733.
		carDefAcc = carDefAcc + (carCurrAccLevel - 1);
		
		return carDefAcc/MAX_ACCELERATION;
	}

	public virtual float getSpeedBarWidth(string carName) {
		
		int carDefSp = getCarDefaultSpeed (carName);
		int carCurrSpLevel = getSpeedLevel (carName);
		
		// The guard only skips the arithmetic, since level 1 would add 0 anyway; each level above
		// 1 adds 5, so a Sedan (200) at level 3 gives 210 / 250 = 0.84.
		if (carCurrSpLevel != 1)
			carDefSp = carDefSp + ((carCurrSpLevel * 5) - 5);
		
		return carDefSp/ MAX_SPEED;
	}
	
	public virtual float getHandlingBarWidth(string carName) {
		
		float carDefHand = getCarDefaultHandling (carName);
		int carCurrHandLevel = getHandlingLevel (carName);

		// Each level above 1 adds 0.05: a Van (0.6) at level 5 gives 0.8 / 1.55 ≈ 0.516.
		if (carCurrHandLevel != 1) { 
			carDefHand = carDefHand + ((carCurrHandLevel * 0.05f) - 0.05f);
		}
		
		return carDefHand/MAX_HANDLING;
	}

	public virtual float getBrakeBarWidth(string carName) {
		
		int carDefBrake = getCarDefaultBrake (carName);
		int carCurrBrakeLevel = getBrakeLevel (carName);

		// For the bar, each brake level above 1 adds 5: a Swat (66) at level 4 gives 81 / 100 =
		// 0.81.
		if (carCurrBrakeLevel != 1)
			carDefBrake = carDefBrake + ((carCurrBrakeLevel * 5) - 5);
		
		return carDefBrake/MAX_BRAKE;
	}
	
	/// <summary>
	/// Same formula as getAccelerationBarWidth with the level fixed at MAX_UPGRADELEVEL, giving the
	/// fully upgraded bar: Vintage_Car gives 23 + 4 = 27, and 27 / 30 = 0.9.
	/// </summary>
	public virtual float getAccelerationMaxBarWidth(string carName) {
		
		int carDefAcc = getCarDefaultAcceleration (carName);
		// The float sum is cast back to int before dividing; the sum is a whole number, so the
		// cast loses nothing.
		carDefAcc = (int)(carDefAcc + (MAX_UPGRADELEVEL-1));

		return carDefAcc/MAX_ACCELERATION;
	}

	public virtual float getSpeedMaxBarWidth(string carName) {
		
		int carDefSp = getCarDefaultSpeed (carName);
		// Vintage_Car gives 210 + 20 = 230, and 230 / 250 = 0.92.
		carDefSp = (int)(carDefSp + ((MAX_UPGRADELEVEL * 5) - 5));
		
		return carDefSp/ MAX_SPEED;
	}
	
	public virtual float getHandlingMaxBarWidth(string carName) {
		
		float carDefHand = getCarDefaultHandling (carName);
		// Vintage_Car gives 1.0 + 0.2 = 1.2, and 1.2 / 1.55 ≈ 0.774.
		carDefHand = carDefHand + ((MAX_UPGRADELEVEL * 0.05f) - 0.05f);
		
		return carDefHand/MAX_HANDLING;
	}

	public virtual float getBrakeMaxBarWidth(string carName) {
		
		int carDefBrake = getCarDefaultBrake (carName);
		// Vintage_Car gives 70 + 20 = 90, and 90 / 100 = 0.9.
		carDefBrake = (int)(carDefBrake + ((MAX_UPGRADELEVEL * 5) - 5));
		
		return carDefBrake/MAX_BRAKE;
	}
	
	
	/// <summary>
	/// Returns the price of the next upgrade as text, or MAX_REACHED once the level is 5 or more;
	/// at level 2 it returns "2000". The speed, handling and brake versions below differ only in
	/// which level they read.
	/// </summary>
	public virtual string getAccelerationUpgradeCoinsRequired(string carName) {
		int currAccLevel = getAccelerationLevel(carName);
		string outputStr;
		if (currAccLevel >= MAX_UPGRADELEVEL) {
			outputStr = MAX_REACHED;
		}
		else {
			// Reuses the level variable to hold the coin amount, and string.Empty plus the int
			// forms its decimal text.
			currAccLevel = (int)(currAccLevel * UPGRADECOINS_PERLEVEL);
			outputStr = string.Empty + currAccLevel;
		}
		return outputStr;
	}
	
	public virtual string getSpeedUpgradeCoinsRequired(string carName) {
		int currSpeedLevel = getSpeedLevel(carName);
		string outputStr;
		if (currSpeedLevel >= MAX_UPGRADELEVEL) {
			outputStr = MAX_REACHED;
		}
		else {
			currSpeedLevel = (int)(currSpeedLevel * UPGRADECOINS_PERLEVEL);
			outputStr = string.Empty + currSpeedLevel;
		}
		return outputStr;
	}
	
	public virtual string getHandlingUpgradeCoinsRequired(string carName) {
		int currHandlingLevel = getHandlingLevel(carName);
		string outputStr;
		if (currHandlingLevel >= MAX_UPGRADELEVEL) {
			outputStr = MAX_REACHED;
		}
		else {
			currHandlingLevel = (int)(currHandlingLevel * UPGRADECOINS_PERLEVEL);
			outputStr = string.Empty + currHandlingLevel;
		}
		return outputStr;	
	}
	
	public virtual string getBrakeUpgradeCoinsRequired(string carName) {
		int currBrakeLevel = getBrakeLevel(carName);
		string outputStr;
		if (currBrakeLevel >= MAX_UPGRADELEVEL) {
			outputStr = MAX_REACHED;
		}
		else {
			currBrakeLevel = (int)(currBrakeLevel * UPGRADECOINS_PERLEVEL);
			outputStr = string.Empty + currBrakeLevel;
		}
		return outputStr;
	}

	
	/// <summary>
	/// Upgraded acceleration scaled by 100: a Jeep (20) at level 3 gives (20 + 2) * 100 = 2200.
	/// </summary>
	public virtual int getAcceleration(string carName) {
		int carDefAcc = getCarDefaultAcceleration(carName);
		int carCurrAccLevel = getAccelerationLevel (carName);
		carDefAcc += (carCurrAccLevel-1);
		
		carDefAcc *= 100;
		
		return carDefAcc;
	}
	
	/// <summary>
	/// Returns the same upgraded speed that getSpeedBarWidth divides by 250.
	/// </summary>
	public virtual int getSpeed(string carName) {
		
		int carDefSp = getCarDefaultSpeed (carName);
		int carCurrSpLevel = getSpeedLevel (carName);
		
		if (carCurrSpLevel != 1)
			carDefSp = carDefSp + ((carCurrSpLevel * 5) - 5);
		
		return carDefSp;
	}
	
	/// <summary>
	/// Same upgraded handling as getHandlingBarWidth, scaled by 19: a Sedan (0.9) at level 2 gives
	/// 0.95 * 19 = 18.05.
	/// </summary>
	public virtual float getHandling (string carName) {
		
		float carDefHand = getCarDefaultHandling (carName);
		int carCurrHandLevel = getHandlingLevel (carName);
		
		if (carCurrHandLevel != 1) { 
			carDefHand = carDefHand + ((carCurrHandLevel * 0.05f) - 0.05f);
		}
		
		carDefHand *= 19;
		
		return carDefHand;
	}

	/// <summary>
	/// Handling at MAX_UPGRADELEVEL, scaled by 19: a Van gives (0.6 + 0.2) * 19 = 15.2.
	/// </summary>
	public virtual float getTopHandling(string carName) {
		
		float carDefHand = getCarDefaultHandling (carName);
		
		carDefHand = carDefHand + ((MAX_UPGRADELEVEL * 0.05f) - 0.05f);
		
		carDefHand *= 19;
		
		return carDefHand;
	}
	
	public virtual int getBrake(string carName) {
		
		int carDefBrake = getCarDefaultBrake (carName);
		int carCurrBrakeLevel = getBrakeLevel (carName);
		
		// This stat adds 2 per level above 1, where getBrakeBarWidth adds 5: a Van (40) at level 3
		// gives 44 here.
		if (carCurrBrakeLevel != 1)
			carDefBrake = carDefBrake + ((carCurrBrakeLevel * 2) - 2);
		
		return carDefBrake;
	}
	
	//Steer Angle
	public virtual int getSteeringAngle(string carName) {
		// Fixed per car and not affected by upgrade levels; unknown names get 640.
		switch (carName) {
		    case "Van"				: return 640;break;
		    case "Trolly"			: return 650;break;
		    case "Vintage_BaseCar"	: return 650;break;
		    case "SmallCar"     	: return 660;break;
		    case "IceCream"     	: return 670;break;
		    case "Container"		: return 680;break;
		    case "School_Van"		: return 700;break;
		    case "Truck_Goods"		: return 690;break;
		    case "Milk_Van"			: return 710;break;
		    case "Truck"			: return 690;break;
		    case "Crane"			: return 720;break;
		    case "Limo"				: return 760;break;
		    case "Jeep"				: return 740;break;
		    case "Sedan"			: return 760;break;
		    case "Swat"				: return 800;break;
		    case "Vintage_Car"		: return 800;break;
		}
		return 640;	
	}

    //Overtake Score
    public virtual int getMaxOvertakeScore(string carName)
    {
        // Per-car overtake score, rising from 1400 to 4000 down the list; unknown names get 1400.
        switch (carName)
        {
		    case "Van": return 1400; break;
		    case "Trolly": return 1400; break;
		    case "Vintage_BaseCar": return 1600; break;
		    case "SmallCar": return 1800; break;
		    case "IceCream": return 2000; break;
		    case "Container": return 2200; break;
		    case "School_Van": return 2200; break;
		    case "Truck_Goods": return 2400; break;
		    case "Milk_Van": return 2600; break;
		    case "Truck": return 2800; break;
		    case "Crane": return 3000; break;
		    case "Limo": return 3200; break;
		    case "Jeep": return 3400; break;
		    case "Sedan": return 3600; break;
		    case "Swat": return 3800; break;
		    case "Vintage_Car": return 4000; break;
		}
        return 1400;
    }

    public virtual int getCarPrice(string carName)
    {
        // Purchase price per car; unknown names get 10000.
        switch(carName)
        {
		    case "Van": return 10000; break;
		    case "Trolly": return 10000; break;
		    case "Vintage_BaseCar": return 10000; break;
		    case "SmallCar": return 15000; break;
		    case "IceCream": return 20000; break;
		    case "Container": return 25000; break;
		    case "School_Van": return 40000; break;
		    case "Truck_Goods": return 35000; break;
		    case "Milk_Van": return 45000; break;
		    case "Truck": return 50000; break;
		    case "Crane": return 60000; break;
		    case "Limo": return 75000; break;
		    case "Jeep": return 90000; break;
		    case "Sedan": return 125000; break;
		    case "Swat": return 150000; break;
		    case "Vintage_Car": return 200000; break;
		}
        return 10000;
    }

    public virtual int getCarSellingPrice(string carName)
    {
        // Integer division halves the price and drops any odd remainder: 15000 becomes 7500.
        int carPrice = getCarPrice(carName);
        return (carPrice / 2);
    }
}
