/*
 * Sells extra wheels for each car and marks the chosen wheel in the garage. Update watches the
 * screen script's selected car. When that car differs from the cached name, checkAndUnlockWheels
 * re-reads the purchase flags to show or hide locks and prices, and updateWheelTiles highlights
 * the stored wheel. Each buyable wheel has a ...Clicked method that opens the confirm pop-up with
 * its price, and a ...Confirm method that spends TotalCoins, sets that car's purchased flag and
 * refreshes the locks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class CarWheelUpgrade_Methods : MonoBehaviour
{
	/// <summary>
	/// Entry i here and in wheelLockButtons belongs to wheel i + 3, while wheelButtons is indexed
	/// by wheel number, so wheelButtons needs at least three more entries than this array.
	/// </summary>
	public Button[] wheelCoinsText;
	public Button[] wheelButtons;
	public Button[] wheelLockButtons;
	/// <summary>
	/// Indexed like wheelButtons; both sprite arrays need at least wheelButtons.Length entries.
	/// </summary>
	public Sprite[] selectedimages;
	public Sprite[] normalimages;

	/// <summary>
	/// Prices in coins for wheels 3 to 8; because the fields are public, serialized Inspector
	/// values override these defaults.
	/// </summary>
	public int WHEEL3_PRICE = 500;
	public int WHEEL4_PRICE = 1000;
	public int WHEEL5_PRICE = 2000;
	public int WHEEL6_PRICE = 2000;
	public int WHEEL7_PRICE = 3000;
	public int WHEEL8_PRICE = 3500;

	/// <summary>
	/// Car whose wheels are currently shown; Update compares it with the screen's choice on every
	/// frame.
	/// </summary>
	public string selectedCar;
	public CarUpgradeScreen_MyScript carupgrade;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;
	
	int soundEnabled;
	
	
	public virtual void Start (){
		soundEnabled = PlayerPrefs.GetInt("GameSound",1);

		confirmPopUp_Script = (ConfirmPopUp_Script)PopUp_GO.GetComponent("ConfirmPopUp_Script");
		
		var selectedCarGO = GameObject.FindGameObjectWithTag("SelectedCar");
		carupgrade = (CarUpgradeScreen_MyScript)selectedCarGO.GetComponent("CarUpgradeScreen_MyScript");

	}
	
	// The shop follows the car the garage shows, also after its Next and Prev buttons.
	public virtual void Update (){
		// On the first frame this refreshes whenever the cached name differs from the screen's
		// car, so the tiles match before any click.
		if(selectedCar != carupgrade.selectedCar){
			checkAndUnlockWheels(carupgrade.selectedCar);
			updateWheelTiles();
		}
	}
	
	public virtual void checkAndUnlockWheels (string carname){
		selectedCar = carname;
		
	    for (var i = 0; i < wheelCoinsText.Length; i++) {
	    	var wheelIndex = i + 3;
	    	
	    	// Flags are the strings "true" or "false" under keys such as "<car>_wheel5_purchased";
	    	// any value other than "true" counts as not bought.
	    	string isWheelPurchased = PlayerPrefs.GetString(selectedCar  + "_wheel"+wheelIndex+"_purchased","false");
	    	if(isWheelPurchased == "true"){
	    		wheelCoinsText[i].gameObject.SetActive(false);
	       		// Only buttons from index 3 up have their interactable state set here; lower
	       		// buttons keep what the scene gives them.
	       		wheelButtons[wheelIndex].interactable = true;
	       		wheelLockButtons[i].gameObject.SetActive(false);
	    	}else{
	    		wheelCoinsText[i].gameObject.SetActive(true);
	       		wheelButtons[wheelIndex].interactable = false;
	       		wheelLockButtons[i].gameObject.SetActive(true);
	    	}
        }
        
	}
	
	
		
	public virtual void updateWheelTiles(){
		// Stored wheel number for this car, 0 when none was saved; a number outside the button
		// range leaves every tile on its normal sprite.
		int wheelNo = PlayerPrefs.GetInt(selectedCar+"_wheel",0);
		for (var i = 0; i < wheelButtons.Length; i++) {
            if(i==wheelNo)
            	wheelButtons[i].image.sprite = selectedimages[i];
            else
            	wheelButtons[i].image.sprite = normalimages[i];
        }
	}
	
	public virtual void unlockWheel3Confirm(){
		int cash = PlayerPrefs.GetInt("TotalCoins",0);  // You have this many gold currency!
    	
		// Example: 1200 coins with WHEEL3_PRICE 500 leaves 700; exactly 500 coins is enough, since
		// the test is strict less-than.
		if(cash < WHEEL3_PRICE) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= WHEEL3_PRICE;
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			PlayerPrefs.SetString(selectedCar+"_wheel3_purchased","true");
			// Re-running the lock pass hides this wheel's price and lock and enables its button.
			checkAndUnlockWheels(selectedCar);
		}
		
	}
	
	public virtual void unlockWheel3Clicked(){
		playClickSound();
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_WHEEL_MESSAGE");
        
        // Every "1" in the localized text becomes the price plus a space, e.g. 500 gives "500 ".
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",WHEEL3_PRICE+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeWheel3");
	}
	

	/// <summary>
	/// Same pattern as wheel 3, with WHEEL4_PRICE and key "&lt;car&gt;_wheel4_purchased"; wheels 5
	/// to 8 differ only in price, key and action name.
	/// </summary>
	public virtual void unlockWheel4Confirm(){
		int cash = PlayerPrefs.GetInt("TotalCoins",0);  // You have this many gold currency!
    	
		if(cash < WHEEL4_PRICE) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= WHEEL4_PRICE;
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			PlayerPrefs.SetString(selectedCar+"_wheel4_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}
		
	}
	
	public virtual void unlockWheel4Clicked(){
		playClickSound();
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_WHEEL_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",WHEEL4_PRICE+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeWheel4");
	}
	

	public virtual void unlockWheel5Confirm(){
		int cash = PlayerPrefs.GetInt("TotalCoins",0);  // You have this many gold currency!
    	
		if(cash < WHEEL5_PRICE) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= WHEEL5_PRICE;
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			PlayerPrefs.SetString(selectedCar+"_wheel5_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}
		
	}
	
	public virtual void unlockWheel5Clicked(){
		playClickSound();
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_WHEEL_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",WHEEL5_PRICE+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeWheel5");
	}

	public virtual void unlockWheel6Confirm(){
		int cash = PlayerPrefs.GetInt("TotalCoins",0);  // You have this many gold currency!
    	
		if(cash < WHEEL6_PRICE) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= WHEEL6_PRICE;
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			PlayerPrefs.SetString(selectedCar+"_wheel6_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}
		
	}
	
	public virtual void unlockWheel6Clicked(){
		playClickSound();
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_WHEEL_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",WHEEL6_PRICE+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeWheel6");
	}

	public virtual void unlockWheel7Confirm(){
		int cash = PlayerPrefs.GetInt("TotalCoins",0);  // You have this many gold currency!
    	
		if(cash < WHEEL7_PRICE) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= WHEEL7_PRICE;
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			PlayerPrefs.SetString(selectedCar+"_wheel7_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}
		
	}
	
	public virtual void unlockWheel7Clicked(){
		playClickSound();
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_WHEEL_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",WHEEL7_PRICE+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeWheel7");
	}

	public virtual void unlockWheel8Confirm(){
		int cash = PlayerPrefs.GetInt("TotalCoins",0);  // You have this many gold currency!
    	
		if(cash < WHEEL8_PRICE) {
			var insufficientCashMessage = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(insufficientCashMessage,"BuyCash");
		} else {
			cash -= WHEEL8_PRICE;
			
			PlayerPrefs.SetInt("TotalCoins", cash );
			carupgrade.updateTotalCoinsText();

			PlayerPrefs.SetString(selectedCar+"_wheel8_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}
		
	}
	
	public virtual void unlockWheel8Clicked(){
		playClickSound();
      	string upgradeConfirmationMsg = Language.Get("UPGRADE_WHEEL_MESSAGE");
        
        upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1",WHEEL8_PRICE+" ");
        
        confirmPopUp_Script.showPopUp(upgradeConfirmationMsg,"UpgradeWheel8");
	}
	
	/// <summary>
	/// soundEnabled is read once in Start; when it is on, an AudioSource must be on this object.
	/// </summary>
	public virtual void playClickSound(){
		if(soundEnabled==1){
			GetComponent<AudioSource>().Play();
		}
	}

}
