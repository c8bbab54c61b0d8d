/*
 * Runs a car garage screen where the player steps through a fixed list of sixteen car names and
 * sees the chosen car's model, stat bars and upgrade costs, then buys, sells or leaves. Awake
 * reads the store mode and sound setting and may spawn an ad. Start then looks up the helper
 * components, restores the saved car and sizes the labels. The shared state is selectedCar and
 * car_index, plus coins kept in PlayerPrefs. Any action that changes the car clears carUpdated,
 * and the next Update rebuilds the model and every dependent label once. OnGUI lays clear,
 * textureless buttons over the GUIText and GUITexture labels so they can be clicked.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

[System.Serializable]
public class CarUpgradeScreen_MyScript : MonoBehaviour {
	
/// <summary>
/// Per-car data source used for prices, purchase state, upgrade costs and bar widths; Start fills
/// it from setandget_obj, so any value set in the inspector is replaced.
/// </summary>
public CarUpgradeLevel_SetandGet setterAndGetter;

public ShowOrHideToastMessage toastMessage_script;

public ConfirmPopUp_Script confirmPopUp_Script;

public GameObject PopUp_GO;

public GameObject setandget_obj;

public GameObject totalcoins_text;

public GameObject accleration_bar;

public GameObject speed_bar;

public GameObject handling_bar;

public GameObject brake_bar;

public GameObject accleration_bar_max;

public GameObject speed_bar_max;

public GameObject handling_bar_max;

public GameObject brake_bar_max;

/// <summary>
/// World spawn point for a new car model, which setSelectedCarPrefab overrides right away by
/// parenting the car to car_Obj and zeroing its local position.
/// </summary>
Vector3 carposition = new Vector3(-0.02099926f,0.007999215f,0.445f);

public Text accelupgrade_reqcoinstext;

public Text speedupgrade_reqcoinstext;

public Text handupgrade_reqcoinstext;

public Text brakeupgrade_reqcoinstext;

public Button accelupgrade_button;

public Button speedupgrade_button;

public Button handupgrade_button;

public Button brakeupgrade_button;

public Text accelupgrade_text;

public Text speedupgrade_text;

public Text handupgrade_text;

public Text brakeupgrade_text;

public GameObject carprice;

public GameObject carsellprice;

public GameObject lockcar_img;

public GameObject toastMessage;

public float barwidth;

public float barheight;

public GameObject ramp_neon;

public Material blue_neon;

public Material red_neon;

public GameObject selectedCar_GameObject;

public InputField inputfieldtext;

public GameObject fnumberPlate;

public GameObject rnumberPlate;

public GameObject canvasObjects;

public GameObject carprice_obj;

public GameObject sellprice_obj;

public GameObject playButton_Obj;

/// <summary>
/// Set in Start; checkAndShowFreeCash reads it, so it must be assigned before that call.
/// </summary>
bool AndroidPlatform;

/// <summary>
/// Store mode read in Awake with "Google" as the default; "Amazon" suppresses the Android ad and
/// hides buy-cash.
/// </summary>
string androidMode;	

public virtual void Awake ()
{
// Read here rather than in Start because checkAndShowAd, called just below, needs androidMode
// before createAndroidAd runs.
androidMode = PlayerPrefs.GetString("AndroidMode","Google");
soundEnabled = PlayerPrefs.GetInt("GameSound",1);
checkAndShowAd();
	}


/// <summary>
/// Position in this array is the car index, and carslist_prefabs is indexed with the same number,
/// so both arrays must list cars in the same order.
/// </summary>
string[] carslist = new string[]{"Van", "Trolly", "Vintage_BaseCar", "SmallCar", "IceCream", "Container","School_Van","Truck_Goods","Milk_Van","Truck","Crane","Limo","Jeep","Sedan","Swat","Vintage_Car"};

public GameObject[] carslist_prefabs;

public int car_index;

public string selectedCar;

public bool showFreeCash;

public bool carpurchased;

public virtual void Start (){

	if(Application.platform == RuntimePlatform.Android)
	AndroidPlatform = true;

	fadeObject_script = (FadingCanvasScript) fadeObject.GetComponent("FadingCanvasScript");

	fadeObject_script.fadeInCanvas();

	toastMessage_script = (ShowOrHideToastMessage) toastMessage.GetComponent("ShowOrHideToastMessage");
	
	toastMessage_script.hideMessage();

	confirmPopUp_Script = (ConfirmPopUp_Script) PopUp_GO.GetComponent("ConfirmPopUp_Script");

	setterAndGetter = (CarUpgradeLevel_SetandGet) setandget_obj.GetComponent("CarUpgradeLevel_SetandGet");

	// "Van" is the fallback, which is index 0 in carslist.
	selectedCar = PlayerPrefs.GetString("SelectedCar","Van");


	// Must run before anything that reads car_index; the car model itself is not built here but on
	// the first Update, while carUpdated is still false.
	setCarIndex();

	updateTotalCoinsText();

	// carpurchased is only refreshed by checkPurchasedOrNot, which runs later from Update, so this
	// call sees whatever the flag already holds.
	upgradeTabClicked();

	checkAndShowRateUsPopUp();

	setUpgradeTabTitles();

	setBuyCashAndFreeCashPosition();

	setBuyCarPosition();

	setSellCarPosition();

	setBackAndPlayPosition();

	checkAndShowFreeCash();

	checkAndShowBuyCash();

	setGameQualityLevel();
}

/// <summary>
/// Maps the saved GameQuality string to renderer settings; any value other than "Low" or "Medium"
/// gets the high branch, which also turns on bloom, and Camera.main must carry a BloomOptimized
/// component.
/// </summary>
public virtual void setGameQualityLevel ()
{

	if(PlayerPrefs.GetString("GameQuality","Low")=="Low")
	{
	QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
	QualitySettings.antiAliasing = 0;
	
	// A limit of 3 makes Unity skip the top three mip levels, so textures load at one eighth of
	// their full resolution.
	QualitySettings.masterTextureLimit = 3;
	
	Camera.main.GetComponent<BloomOptimized>().enabled = false;
	}
	else
	if(PlayerPrefs.GetString("GameQuality","Low")=="Medium")
	{
	QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
	QualitySettings.antiAliasing = 8;
	
	QualitySettings.masterTextureLimit = 0;
	
	Camera.main.GetComponent<BloomOptimized>().enabled = false;
	}
	else
	{
	QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
	QualitySettings.antiAliasing = 8;
	
	QualitySettings.masterTextureLimit = 0;
	
	Camera.main.GetComponent<BloomOptimized>().enabled = true;
	}

}

public GameObject buyCash_Text;

public GameObject buyCash_Back;


public GameObject freeCash_Text;

public GameObject freeCash_Back;



public GameObject buyCar_Text;

public GameObject buyCar_Back;

public GameObject sellCar_Text;

public GameObject sellCar_Back;



public GameObject back_Text;

public GameObject back_Back;

public GameObject play_Text;

public GameObject play_Back;

public Vector3 delta = Vector3.zero;

Vector3 lastPos = Vector3.zero;

/// <summary>
/// On Android in Amazon mode both buy-cash elements are hidden, although the OnGUI hit area for
/// buy-cash is still drawn.
/// </summary>
public virtual void checkAndShowBuyCash ()
{
	if(Application.platform == RuntimePlatform.Android && androidMode=="Amazon")
	{
	buyCash_Text.SetActive(false);
	buyCash_Back.SetActive(false);
	}
}

public GameObject InterstitalAd;

public GameObject iInterstitalAd;

/// <summary>
/// Shows an interstitial only when ads are on and more than five games have been played; once the
/// count passes ten it is reset to 0, so after six more counted games ads come back.
/// </summary>
public virtual void checkAndShowAd ()
{
	if(PlayerPrefs.GetString("ShowAds","true")=="true" && PlayerPrefs.GetInt("TotalGamesPlayed",0)>5)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
		createAndroidAd();
		}
		else
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		Instantiate(iInterstitalAd,new Vector3(0,0,0), Quaternion.identity);	
		}
		
		if(PlayerPrefs.GetInt("TotalGamesPlayed",0)>10)
		PlayerPrefs.SetInt("TotalGamesPlayed",0);
	}
}

/// <summary>
/// Google mode spawns the interstitial prefab; Amazon or any other mode spawns nothing.
/// </summary>
public virtual void createAndroidAd ()
{
	
	if(androidMode == "Amazon")
	return;
	
	if(androidMode == "Google")
	Instantiate(InterstitalAd,new Vector3(0,0,0), Quaternion.identity);

}

/// <summary>
/// Stores the current time as the install time on first run, then turns on free cash for Android in
/// Google mode, or once more than 90000 seconds (25 hours) have passed since that stored time.
/// </summary>
public virtual void checkAndShowFreeCash ()
{
string dateandtime = PlayerPrefs.GetString("GameInstalledDate","NILL");



if(dateandtime=="NILL")
{
dateandtime = DateTime.Now.ToString();
PlayerPrefs.SetString("GameInstalledDate",dateandtime);
}

DateTime dt;

DateTime dt_ongame = DateTime.Now;

 // If parsing fails, dt stays DateTime.MinValue, so the difference is huge and the time test
 // passes.
 DateTime.TryParse(dateandtime,out dt);
  
 TimeSpan difference = dt_ongame - dt;
 long timeDifference_seconds = (long)difference.TotalSeconds;

	// && binds tighter than ||, so this reads (Android and Google) or elapsed > 90000.
	if(AndroidPlatform && androidMode=="Google" || timeDifference_seconds>90000)//we want to check the time only for value to set true.... once set true its permanently true
	{
	showFreeCash = true;
	freecash_Obj.SetActive(true);
	}
}

/// <summary>
/// Sizes the back and play labels from screen size; at 1280x720 the background is 213 wide and 66
/// high (1.1 × 60), and the font is (int)28.8 = 28.
/// </summary>
public virtual void setBackAndPlayPosition ()
{
int backAndPlayWidth = Screen.width/6;
int backAndPlayHeight = Screen.height/12;

back_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0225f);
play_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.0225f);

back_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("BACK"),12);
play_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("PLAY"),12);


back_Back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,backAndPlayWidth,1.1f*backAndPlayHeight);
play_Back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,backAndPlayWidth,1.1f*backAndPlayHeight);

}

/// <summary>
/// Keeps text shorter than maxlength as it is; otherwise keeps maxlength-1 characters plus a
/// period, so an 11-character string with maxlength 9 becomes 8 characters and ".". A string
/// exactly maxlength long is also cut.
/// </summary>
public virtual string getTextByLength (string text, int maxlength)
{
	return text.Length<maxlength? text : text.Substring(0,maxlength-1)+".";
}



public virtual void setSellCarPosition ()
{
int sellCarWidth = Screen.width/6;
// Screen.height/12 is integer division before the float assignment, so 720 gives 60.0.
float sellCarHeight = Screen.height/12;



sellCar_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.012f);
sellCar_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("SELL_CAR"),12);
sellCar_Back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.6f*sellCarWidth,0.6f*sellCarHeight);

}

public virtual void setBuyCarPosition ()
{
int buyCarWidth = Screen.width/6;
float buyCarHeight = Screen.height/12;



buyCar_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.015f);
buyCar_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("BUY_CAR"),12);
buyCar_Back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.6f*buyCarWidth,0.6f*buyCarHeight);

}

public virtual void setBuyCashAndFreeCashPosition ()
{
int buyCashWidth = Screen.width/6;
float buyCashHeight = Screen.height/12;



buyCash_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.012f);
buyCash_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("BUY_CASH"),12);


freeCash_Text.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.012f);
freeCash_Text.GetComponent<GUIText>().text = getTextByLength(Language.Get("FREE_CASH"),12);


buyCash_Back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.6f*buyCashWidth,0.6f*buyCashHeight);
freeCash_Back.GetComponent<GUITexture>().pixelInset = new Rect(0,0,0.6f*buyCashWidth,0.6f*buyCashHeight);


}

/// <summary>
/// Tab titles use a limit of 9, so any title of nine or more characters is shortened to eight
/// characters plus a period.
/// </summary>
public virtual void setUpgradeTabTitles ()
{
accelupgrade_text.text = getTextByLength(Language.Get("ACCELERATION"),9);
speedupgrade_text.text = getTextByLength(Language.Get("SPEED"),9);
handupgrade_text.text = getTextByLength(Language.Get("HANDLING"),9);
brakeupgrade_text.text = getTextByLength(Language.Get("BRAKE"),9);

}

public GameObject RateUsPopUp_Android;

public GameObject RateUsPopUp_IOS;

public virtual void checkAndShowRateUsPopUp ()
{
// Shows the rate-us prompt only if it has not been flagged, more than two games were played, and
// coins exceed RateUsCashRequired; here a missing TotalCoins counts as 10000, not 0.
if(PlayerPrefs.GetInt("RateUs",0)==0 && PlayerPrefs.GetInt("TotalCoins",10000) > PlayerPrefs.GetInt("RateUsCashRequired",0) && PlayerPrefs.GetInt("TotalGamesPlayed",0) > 2)
{
	if(Application.platform == RuntimePlatform.Android)
	Instantiate(RateUsPopUp_Android,Vector3.one,Quaternion.identity);
	else
	if(Application.platform == RuntimePlatform.IPhonePlayer)
	Instantiate(RateUsPopUp_IOS,Vector3.one,Quaternion.identity);
}
}

/// <summary>
/// Linear search; if selectedCar matches no entry, car_index keeps its prior value.
/// </summary>
public virtual void setCarIndex ()
{
for(int i=0;i<carslist.Length;i++)
{
if(selectedCar==carslist[i])
{
car_index = i;
break;
}
}
}

/// <summary>
/// Update calls setSelectedCarPrefab every frame, and this flag makes the rebuild run once each
/// time a caller sets it false.
/// </summary>
public bool carUpdated;

public virtual void setSelectedCarPrefab ()
 {
 	if(!carUpdated)
		{	
			carUpdated = true;
			// Only a model that is active in the hierarchy is destroyed before the new one is
			// spawned.
			if(selectedCar_GameObject.activeInHierarchy)
			Destroy(selectedCar_GameObject);
			
		 // Yaw 225 sets the display angle; index lookup relies on carslist_prefabs matching
		 // carslist order.
		 selectedCar_GameObject = (GameObject) Instantiate(carslist_prefabs[car_index], carposition, Quaternion.Euler(0,225,0));
		 selectedCar_GameObject.transform.parent = car_Obj.gameObject.transform;
		 selectedCar_GameObject.transform.localPosition = Vector3.zero;
		 // Order matters: the nav flags, bars and costs depend on the new car, and
		 // checkPurchasedOrNot runs last because it switches between the locked and owned layouts
		 // and sets carpurchased for OnGUI.
		 showOrHideNextPrevButton();
		 updateCarPropertiesBar();
		 updateCoinsRequiredText();
		 checkPurchasedOrNot();
		}
 }

public virtual void updateCoinsRequiredText ()
{
updateAccelCoinsRequiredText();
updateSpeedCoinsRequiredText();
updateHandCoinsRequiredText();
updateBrakeCoinsRequiredText();
}

/// <summary>
/// A cost string of "MAX" means no more upgrades, so the cost row is hidden and the button
/// disabled; any other string is shown as the cost and enables the button. The other three stat
/// methods follow the same pattern.
/// </summary>
public virtual void updateAccelCoinsRequiredText ()
{
string accelcoins = setterAndGetter.getAccelerationUpgradeCoinsRequired(selectedCar);

if(accelcoins=="MAX")
{
accelupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);//Hide the coins and the plus button

accelupgrade_button.interactable=false;
return;
}
else
{
accelupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);

accelupgrade_button.interactable=true;
}
accelupgrade_reqcoinstext.text = accelcoins;
}

public virtual void updateSpeedCoinsRequiredText ()
{
string speedcoins = setterAndGetter.getSpeedUpgradeCoinsRequired(selectedCar);

if(speedcoins=="MAX")
{
speedupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
speedupgrade_button.interactable=false;
return;
}
else
{
speedupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
speedupgrade_button.interactable=true;
}

speedupgrade_reqcoinstext.text = speedcoins;
}

public virtual void updateHandCoinsRequiredText ()
{
string handcoins = setterAndGetter.getHandlingUpgradeCoinsRequired(selectedCar);

if(handcoins=="MAX")
{
handupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
handupgrade_button.interactable=false;
return;
}

else
{
handupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
handupgrade_button.interactable=true;
}

handupgrade_reqcoinstext.text = handcoins;
}

public virtual void updateBrakeCoinsRequiredText ()
{
string brakecoins = setterAndGetter.getBrakeUpgradeCoinsRequired(selectedCar);

if(brakecoins=="MAX")
{
brakeupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
brakeupgrade_button.interactable=false;
return;
}
else
{
brakeupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
brakeupgrade_button.interactable=true;
}

brakeupgrade_reqcoinstext.text = brakecoins;
}

/// <summary>
/// Full bar width is a quarter of the screen by integer division, and the height is 1/14 of that;
/// at 1280 wide that is 320 by about 22.9 pixels. Both must be set before the bar methods run,
/// since they scale from them.
/// </summary>
public virtual void updateCarPropertiesBar ()
{
barwidth = Screen.width / 4;
barheight = barwidth/14;
updateAccelBar();
updateSpeedBar();
updateHandBar();
updateBrakeBar();
updateCarPropertiesMaxBar();
}

public virtual void updateCarPropertiesMaxBar ()
{
// Each factor scales the full width, so a factor of 0.5 with barwidth 320 draws a 160-pixel bar;
// the max bars are drawn the same way from their own factors.
float accelbarwidth = setterAndGetter.getAccelerationMaxBarWidth(selectedCar);
Rect accelbarrect = new Rect(0,0,barwidth*accelbarwidth,barheight);
accleration_bar_max.gameObject.GetComponent<GUITexture>().pixelInset = accelbarrect;

float speedbarwidth = setterAndGetter.getSpeedMaxBarWidth(selectedCar);
Rect speedbarrect = new Rect(0,0,barwidth*speedbarwidth,barheight);
speed_bar_max.gameObject.GetComponent<GUITexture>().pixelInset = speedbarrect;

float handlingbarwidth = setterAndGetter.getHandlingMaxBarWidth(selectedCar);
Rect handlingbarrect = new Rect(0,0,barwidth*handlingbarwidth,barheight);
handling_bar_max.gameObject.GetComponent<GUITexture>().pixelInset = handlingbarrect;

float brakebarwidth = setterAndGetter.getBrakeMaxBarWidth(selectedCar);
Rect brakebarrect = new Rect(0,0,barwidth*brakebarwidth,barheight);
brake_bar_max.gameObject.GetComponent<GUITexture>().pixelInset = brakebarrect;


}

public virtual void updateAccelBar ()
{
float accelbarwidth = setterAndGetter.getAccelerationBarWidth(selectedCar);
Rect accelbarrect = new Rect(0,0,barwidth*accelbarwidth,barheight);
accleration_bar.gameObject.GetComponent<GUITexture>().pixelInset = accelbarrect;
}

public virtual void updateSpeedBar ()
{
float speedbarwidth = setterAndGetter.getSpeedBarWidth(selectedCar);
Rect speedbarrect = new Rect(0,0,barwidth*speedbarwidth,barheight);
speed_bar.gameObject.GetComponent<GUITexture>().pixelInset = speedbarrect;
}

public virtual void updateHandBar ()
{
float handlingbarwidth = setterAndGetter.getHandlingBarWidth(selectedCar);
Rect handlingbarrect = new Rect(0,0,barwidth*handlingbarwidth,barheight);
handling_bar.gameObject.GetComponent<GUITexture>().pixelInset = handlingbarrect;
}

public virtual void updateBrakeBar ()
{
float brakebarwidth = setterAndGetter.getBrakeBarWidth(selectedCar);
Rect brakebarrect = new Rect(0,0,barwidth*brakebarwidth,barheight);
brake_bar.gameObject.GetComponent<GUITexture>().pixelInset = brakebarrect;
}

public virtual void updateTotalCoinsText ()
{
// A missing TotalCoins shows as 0 here.
totalcoins_text.GetComponent<GUIText>().text = getTextByLength(Language.Get("TOTAL_CASH"),50) + ": " + PlayerPrefs.GetInt("TotalCoins",0);

}

public virtual void upgradeTabClicked ()
{
playClickSound();
confirmPopUp_Script.hidePopUp();

// The tab sprites and colors change only for an owned car: upgrade is shown selected with black
// text, and wheels and paint are unselected with white text.
if(carpurchased)
{
upgradeButtonsObject.SetActive(true);
Image updagradeImg = (Image) updagradeTabButton.gameObject.GetComponent(typeof(Image));
updagradeImg.sprite = selected_img;
Text updagradeText = (Text) updagradeTabButton.GetComponentInChildren(typeof(Text));
updagradeText.color = Color.black;

Image wheelsImg = (Image) wheelsTabButton.gameObject.GetComponent(typeof(Image));
wheelsImg.sprite = unselected_img;
Text wheelsText = (Text) wheelsTabButton.GetComponentInChildren(typeof(Text));
wheelsText.color = Color.white;

Image paintImg = (Image) paintTabButton.gameObject.GetComponent(typeof(Image));
paintImg.sprite = unselected_img;
Text paintText = (Text) paintTabButton.GetComponentInChildren(typeof(Text));
paintText.color = Color.white;

}

}

/// <summary>
/// Coroutine, so it must be started with StartCoroutine; it sets the toast text, shows it for 1.5
/// seconds, then hides it.
/// </summary>
public virtual IEnumerator showInsufficientCoinsMessage ()
{
	toastMessage_script.showMessage();
	
	toastMessage.gameObject.GetComponent<GUIText>().text = getTextByLength(Language.Get("INSUFFICIENT_CASH"),50);

	yield return new WaitForSeconds(1.5f);
	
	toastMessage_script.hideMessage();
}

/// <summary>
/// Sets no text, so the toast shows whatever text it last held.
/// </summary>
public virtual IEnumerator showFullyUpgradedMessage ()
{
	toastMessage_script.showMessage();
	

	yield return new WaitForSeconds(1.5f);
	
	toastMessage_script.hideMessage();
}

public bool showNextButton;

public bool showPrevButton;

/// <summary>
/// Next is hidden at the last index (15) and previous at index 0, and OnGUI draws the arrows only
/// when these flags are set.
/// </summary>
public virtual void showOrHideNextPrevButton ()
{

if(car_index>=carslist.Length-1)
{
showNextButton = false;
}
else
{
showNextButton = true;
}


if(car_index<=0)
{
showPrevButton = false;
}
else
{
showPrevButton = true;
}
}

public Texture nextCar_img;

public Texture prevCar_img;

public Texture empty_texture;

/// <summary>
/// Clears carUpdated so the next Update rebuilds the model, then saves the selection whether or not
/// the index changed.
/// </summary>
public virtual void prevCarButtonClicked ()
{
	if(car_index>=0)
	{
	car_index = car_index - 1;
	selectedCar = carslist[car_index];
	carUpdated = false;
	setSelectedCarPrefab();
	}
saveCarSelected();
showOrHideNextPrevButton();
confirmPopUp_Script.hidePopUp();
}

public virtual void nextCarButtonClicked ()
{
	// Guards the upper end, so at index 15 nothing changes apart from saving and refreshing the
	// flags.
	if(car_index<carslist.Length-1)
	{
	car_index = car_index + 1;
	selectedCar = carslist[car_index];
	carUpdated = false;
	setSelectedCarPrefab();
	}
saveCarSelected();
showOrHideNextPrevButton();
confirmPopUp_Script.hidePopUp();

}




/// <summary>
/// With too few coins, a popup tagged "BuyCash" is shown and nothing is charged. Otherwise the
/// price is subtracted and saved, the car is marked as owned, and carUpdated is cleared so the
/// owned layout appears on the next Update.
/// </summary>
public virtual void carPurchaseConfirm ()
{
int totalcoins = PlayerPrefs.GetInt("TotalCoins",0);
int priceofcar = setterAndGetter.getCarPrice(selectedCar);

if(totalcoins<priceofcar)
{
	string popuptext = Language.Get("INSUFFICIENT_CASH_MESSAGE");
	confirmPopUp_Script.showPopUp(popuptext,"BuyCash");
}
else
{
	totalcoins = totalcoins - priceofcar;
	PlayerPrefs.SetInt("TotalCoins",totalcoins);
				
			updateTotalCoinsText();
			setterAndGetter.setCarAsPurchased(selectedCar);
			
			
			carUpdated = false;
			setSelectedCarPrefab();

}
}

public virtual void carPurchaseClicked ()
{
int priceofcar = setterAndGetter.getCarPrice(selectedCar);

string popuptext = Language.Get("BUY_CAR_MESSAGE");
// Replaces every '1' character in the localized text with the price and a space, so the message
// must use '1' only as that placeholder.
popuptext = popuptext.Replace("1",priceofcar + " ");	

		confirmPopUp_Script.showPopUp(popuptext,"BuyCar");
}

/// <summary>
/// Adds the selling price to the saved coins, marks the car as sold and forces a rebuild; ownership
/// is not checked here, since OnGUI offers sell only for owned cars past index 1.
/// </summary>
public virtual void sellCarConfirm ()
{
int totalcoins = PlayerPrefs.GetInt("TotalCoins",0);
int sellingPriceofCar = setterAndGetter.getCarSellingPrice(selectedCar);

				
			totalcoins = totalcoins + sellingPriceofCar;
			
			PlayerPrefs.SetInt("TotalCoins",totalcoins);
							
			updateTotalCoinsText();
			
			setterAndGetter.setCarAsSold(selectedCar);
			carUpdated = false;
			setSelectedCarPrefab();
}


public virtual void carSellClicked ()
{
int sellingPriceOfCar = setterAndGetter.getCarSellingPrice(selectedCar);

string popuptext = Language.Get("SELL_CAR_MESSAGE");
popuptext = popuptext.Replace("1", sellingPriceOfCar + " ");

		confirmPopUp_Script.showPopUp(popuptext,"SellCar");
}

/// <summary>
/// Owned cars show the upgrade canvas and play button and hide the lock and price; unowned cars do
/// the reverse and disable the cost texts.
/// </summary>
public virtual void checkPurchasedOrNot ()
{
carpurchased = setterAndGetter.getCarPurchasedOrNot(selectedCar);
if(carpurchased)
{
showUpgradeCoinsRequired();
lockcar_img.GetComponent<GUITexture>().enabled = false;
carprice.GetComponent<GUIText>().enabled = false;
carprice_obj.gameObject.SetActive(false);
playButton_Obj.gameObject.SetActive(true);
canvasObjects.gameObject.SetActive(true);
}
else
{
carprice.GetComponent<GUIText>().text = getTextByLength(Language.Get("PRICE"),50) + ": " + setterAndGetter.getCarPrice(selectedCar);
carprice_obj.gameObject.SetActive(true);
playButton_Obj.gameObject.SetActive(false);
lockcar_img.GetComponent<GUITexture>().enabled = true;
carprice.GetComponent<GUIText>().enabled = true;
hideUpgradeCoinsRequired();
canvasObjects.gameObject.SetActive(false);
}

checkAndShowSellingObject();
}

public virtual void checkAndShowSellingObject ()
{
// Indexes 0 and 1 ("Van" and "Trolly") never show a selling price, which matches the OnGUI rule
// that hides their sell button.
if(carpurchased && car_index!=0 && car_index!=1)
{
carsellprice.GetComponent<GUIText>().text = getTextByLength(Language.Get("PRICE"),50) + ": " + setterAndGetter.getCarSellingPrice(selectedCar);
sellprice_obj.SetActive(true);

float aspectRatio = Screen.width/Screen.height;
float posSetY = 0.24f*aspectRatio - 0.011111f;

Vector3 vp = sellprice_obj.transform.position;
vp.y = posSetY;
sellprice_obj.transform.position = vp;

}
else
{
sellprice_obj.SetActive(false);
}

}

public virtual void Update ()
{
// Cheap on most frames, because the carUpdated flag makes this return without work until something
// clears it.
setSelectedCarPrefab();

// The Escape key, which is also the Android back key, leaves to the home screen.
if(Input.GetKeyDown(KeyCode.Escape))
	backButtonClicked();
}

public virtual void hideUpgradeCoinsRequired ()
{
accelupgrade_reqcoinstext.enabled = false;
speedupgrade_reqcoinstext.enabled = false;
handupgrade_reqcoinstext.enabled = false;
brakeupgrade_reqcoinstext.enabled = false;
}

public virtual void showUpgradeCoinsRequired ()
{
accelupgrade_reqcoinstext.enabled = true;
speedupgrade_reqcoinstext.enabled = true;
handupgrade_reqcoinstext.enabled = true;
brakeupgrade_reqcoinstext.enabled = true;
}


public virtual void saveCarSelected ()
{
PlayerPrefs.SetString("SelectedCar",selectedCar);
}

/// <summary>
/// Stores the billing scene name for the current store under LoadLevel, then loads the "Loading"
/// scene. On any other platform LoadLevel keeps its previous value.
/// </summary>
public virtual void buyCashClicked ()
{
	if(Application.platform == RuntimePlatform.Android && androidMode=="Amazon")
		PlayerPrefs.SetString("LoadLevel","AmazonBilling");
	else
	if(Application.platform == RuntimePlatform.Android && androidMode=="Google")
		PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
	else
	if(Application.platform == RuntimePlatform.IPhonePlayer)
		PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");

Application.LoadLevel("Loading");
fadeOutScreen();
}

public virtual void freeCashClicked ()
{
PlayerPrefs.SetString("LoadLevel","FreeCash");
Application.LoadLevel("Loading");
fadeOutScreen();
}



public virtual void backButtonClicked ()
{
PlayerPrefs.SetString("LoadLevel","HomeScreen");
Application.LoadLevel("Loading");
fadeOutScreen();
}

public virtual void playButtonClicked ()
{
PlayerPrefs.SetString("LoadLevel","SelectGameMode");
Application.LoadLevel("Loading");
fadeOutScreen();
}

/// <summary>
/// soundEnabled is read from GameSound in Awake, defaulting to 1; any other value mutes clicks.
/// </summary>
public virtual void playClickSound ()
{
if(soundEnabled==1)
GetComponent<AudioSource>().Play();
}

/// <summary>
/// All hit areas scale from a back-button width of Screen.width/6; at 1280x720 that is 213 wide, 71
/// high (integer 213/3) with a gap of 42, so back sits at x 21, y 612.5.
/// </summary>
public virtual void OnGUI ()
{
GUI.backgroundColor = Color.clear;
int backButtonWidth = Screen.width/6;
// backButtonWidth/3 is integer division before conversion to float.
float backButtonHeight = backButtonWidth/3;

float ourgap = backButtonWidth/5;

	
    if(GUI.Button(new Rect(ourgap/2,(Screen.height*0.9f) - (backButtonHeight/2),backButtonWidth,backButtonHeight),empty_texture))
    {
        playClickSound();
        backButtonClicked();
    }
    
	// Play can only be clicked once the current car is owned.
	if(carpurchased)
	{
        if(GUI.Button(new Rect(Screen.width-backButtonWidth-(ourgap/2),(Screen.height*0.9f) - backButtonHeight/2,backButtonWidth,backButtonHeight),empty_texture))
        {
            playClickSound();
        	playButtonClicked();
       	}
    }
    
    
    if(showPrevButton)
    {
    if(GUI.Button(new Rect(0,(Screen.height/2)-(backButtonHeight/2),1.5f*backButtonWidth,backButtonHeight),prevCar_img))
    {
    	playClickSound();
    prevCarButtonClicked();
    }
    }
    
     if(showNextButton)
    {
    if(GUI.Button(new Rect(Screen.width-2*backButtonWidth+backButtonWidth/2,(Screen.height/2)-(backButtonHeight/2),1.5f*backButtonWidth,backButtonHeight),nextCar_img))
    {
    	playClickSound();
    nextCarButtonClicked();
    }
    }
    
     // An unowned car gets a centered buy area at a quarter of the screen height; an owned car
     // past index 1 gets a sell area at the lower left.
     if(carpurchased==false)
    {
    if(GUI.Button(new Rect((Screen.width/2)-backButtonWidth/2,0.25f*Screen.height,backButtonWidth,0.8f*backButtonHeight),empty_texture))
    {
    playClickSound();
    carPurchaseClicked();
   }
    }
    else//car is purchased,but we dont want to show the button for the first defalt two cars
    if(car_index!=0 && car_index!=1)
    {
    if(GUI.Button(new Rect((backButtonWidth/4),0.76f*Screen.height - backButtonHeight,backButtonWidth,0.8f*backButtonHeight),empty_texture))
    {
    	playClickSound();
    carSellClicked();
   }
    }
    
    
    if(GUI.Button(new Rect(Screen.width-backButtonWidth,0,backButtonWidth,0.6f*backButtonHeight),empty_texture))
    {
    playClickSound();
    buyCashClicked();
    }
    
    
    // The && skips drawing the free-cash button entirely until showFreeCash is set.
    if(showFreeCash && GUI.Button(new Rect(0,0,backButtonWidth,0.6f*backButtonHeight),empty_texture))
    {
    playClickSound();
    freeCashClicked();
    }
    
 }
 
public FadingCanvasScript fadeObject_script;

public GameObject fadeObject;

public GameObject upgradeButtonsObject;

public GameObject paintButtonsObject;

public GameObject wheelButtonsObject;

public GameObject updagradeTabButton;

public GameObject wheelsTabButton;

public GameObject paintTabButton;

public Sprite unselected_img;

public Sprite selected_img;


public virtual void fadeOutScreen ()
{
fadeObject_script.fadeOutCanvas();
}

public GameObject car_Obj;

public GameObject freecash_Obj;

int soundEnabled;


public virtual void Main ()
{
}
}
