/*
 * Runs paid upgrades of four stats (acceleration, speed, handling and brakes) for the car chosen
 * on the garage screen, each through a pair of methods. A ...ButtonClicked method plays a click
 * and opens the shared confirm pop-up with the cost and an action name. The matching
 * ...UpgradeConfirm spends the coins stored in PlayerPrefs under "TotalCoins", raises the level
 * through the level store and refreshes that stat's bar and texts on the screen script. Start must
 * run first, since it finds the pop-up, level store and screen script that every other method
 * uses.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CarUpgrade_Methods : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start by tag lookup, which replaces any value set in the Inspector.
	/// </summary>
	public CarUpgradeLevel_SetandGet setterAndGetter;
	public CarUpgradeScreen_MyScript carupgrade;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;
	/// <summary>
	/// 1 means click sounds play; it is read once in Start, so a later change of GameSound is not
	/// seen until the scene starts again.
	/// </summary>
	int soundEnabled;
	
	
	public virtual void Start (){
		soundEnabled = PlayerPrefs.GetInt("GameSound",1);
		
		confirmPopUp_Script = (ConfirmPopUp_Script)PopUp_GO.GetComponent("ConfirmPopUp_Script");
		
		// If no object carries the tag SetterAndGetter, the next line throws
		// NullReferenceException; the SelectedCar lookup below behaves the same way.
		var setterAndGetterGO = GameObject.FindGameObjectWithTag("SetterAndGetter");
		setterAndGetter = (CarUpgradeLevel_SetandGet)setterAndGetterGO.GetComponent("CarUpgradeLevel_SetandGet");


		var selectedCarGO = GameObject.FindGameObjectWithTag("SelectedCar");
		carupgrade = (CarUpgradeScreen_MyScript)selectedCarGO.GetComponent("CarUpgradeScreen_MyScript");
	}
	
	public virtual void accelerationUpgradeConfirm() {
		int cash = PlayerPrefs.GetInt("TotalCoins",0);
      	
      	
        // The cost comes back as a string, either a number or "MAX" once the stat is fully
        // upgraded; any other non-numeric value makes int.Parse throw.
        var carAccelerUpgradeCost = setterAndGetter.getAccelerationUpgradeCoinsRequired(carupgrade.selectedCar);
        var accelRequired = 0;
        
        if(carAccelerUpgradeCost!="MAX")
        	accelRequired = int.Parse(carAccelerUpgradeCost);
        	
        // Example: 700 coins and cost "500" pass both checks, store 200 and raise the level. Cash
        // equal to the cost is enough, since the test is strict less-than.
        if(carAccelerUpgradeCost=="MAX"){
			StartCoroutine(carupgrade.showFullyUpgradedMessage());
		} else if(cash < accelRequired) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= int.Parse(carAccelerUpgradeCost);
			
			// Order: the coins are stored first, then the level is raised, then the bar and cost
			// text are refreshed, so both show the state after the upgrade.
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();
			
			setterAndGetter.upgradeAccelerationLevel(carupgrade.selectedCar);
			carupgrade.updateAccelBar();
			carupgrade.updateAccelCoinsRequiredText();
		}
	}

	/// <summary>
	/// Only shows the pop-up; no coins are spent until accelerationUpgradeConfirm runs for
	/// "UpgradeAcceleration".
	/// </summary>
	public virtual void accelerationUpgradeButtonClicked(){
		playClickSound();
		
      	var carAccelerUpgradeCost = setterAndGetter.getAccelerationUpgradeCoinsRequired(carupgrade.selectedCar);
        
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_ACCELERATION_MESSAGE");
        
        // Replace swaps every character "1" in the localized text for the cost plus a space; e.g.
        // "Pay 1 coins?" with cost "300" becomes "Pay 300  coins?". At full level the text shows
        // "MAX".
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",carAccelerUpgradeCost+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeAcceleration");
	}
	
	/// <summary>
	/// Same flow as accelerationUpgradeConfirm, using the speed cost, level and display methods.
	/// </summary>
	public virtual void speedUpgradeConfirm() {
		int cash = PlayerPrefs.GetInt("TotalCoins",0);
		
      	
      	var carSpeedUpgradeCost = setterAndGetter.getSpeedUpgradeCoinsRequired(carupgrade.selectedCar);
      	
      	var speedRequired = 0;
      	
      	if(carSpeedUpgradeCost!="MAX")
        	speedRequired = int.Parse(carSpeedUpgradeCost);
        	
      	if(carSpeedUpgradeCost=="MAX"){
			StartCoroutine(carupgrade.showFullyUpgradedMessage());
      	
			
		} else if(cash < speedRequired) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			
			cash -= int.Parse(carSpeedUpgradeCost);
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			
			setterAndGetter.upgradeSpeedLevel(carupgrade.selectedCar);
			carupgrade.updateSpeedBar();
			carupgrade.updateSpeedCoinsRequiredText();
		}
	}

	public virtual void speedUpgradeButtonClicked(){
		playClickSound();
		
      	var carSpeedUpgradeCost = setterAndGetter.getSpeedUpgradeCoinsRequired(carupgrade.selectedCar);
      	
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_SPEED_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",carSpeedUpgradeCost+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeSpeed");
	}

	public virtual void handlingUpgradeConfirm() {
		int cash = PlayerPrefs.GetInt("TotalCoins",0);
      	
      	var carHandlingUpgradeCost = setterAndGetter.getHandlingUpgradeCoinsRequired(carupgrade.selectedCar);
        
        var handlingRequired = 0;
      	
      	if(carHandlingUpgradeCost!="MAX")
        	handlingRequired = int.Parse(carHandlingUpgradeCost);
        	
      	if(carHandlingUpgradeCost=="MAX"){
			StartCoroutine(carupgrade.showFullyUpgradedMessage());
      	
			
		} else if(cash < handlingRequired) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= int.Parse(carHandlingUpgradeCost);
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			setterAndGetter.upgradeHandlingLevel(carupgrade.selectedCar);
			carupgrade.updateHandBar();
			carupgrade.updateHandCoinsRequiredText();
		}
	}

	public virtual void handlingUpgradeButtonClicked(){
		playClickSound();
      	var carHandlingUpgradeCost = setterAndGetter.getHandlingUpgradeCoinsRequired(carupgrade.selectedCar);
        
        string upgradeConfirmationMsg = Language.Get("UPGRADE_HANDLING_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",carHandlingUpgradeCost+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeHandling");
	}

	public virtual void brakeUpgradeConfirm() {
		int cash = PlayerPrefs.GetInt("TotalCoins",0);
      	
      	var carBrakeUpgradeCost = setterAndGetter.getBrakeUpgradeCoinsRequired(carupgrade.selectedCar);
      	
      	var brakeRequired = 0;
      	
      	if(carBrakeUpgradeCost!="MAX")
        	brakeRequired = int.Parse(carBrakeUpgradeCost);
        	
      	if(carBrakeUpgradeCost=="MAX"){
			StartCoroutine(carupgrade.showFullyUpgradedMessage());
			
		} else if(cash < brakeRequired) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= int.Parse(carBrakeUpgradeCost);
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			setterAndGetter.upgradeBrakeLevel(carupgrade.selectedCar);
			carupgrade.updateBrakeBar();
			carupgrade.updateBrakeCoinsRequiredText();
		}
	}

	public virtual void brakeUpgradeButtonClicked(){
		playClickSound();
      	var carBrakeUpgradeCost = setterAndGetter.getBrakeUpgradeCoinsRequired(carupgrade.selectedCar);
        
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_BRAKE_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",carBrakeUpgradeCost+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeBrake");
	}
	
	/// <summary>
	/// When sound is on, this needs an AudioSource on this same object; the component is looked up
	/// on every click.
	/// </summary>
	public virtual void playClickSound(){
		if(soundEnabled==1){
			AudioSource audioSource = this.GetComponent<AudioSource>();
			audioSource.Play();
		}
	}

}
