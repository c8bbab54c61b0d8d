/*
 * Builds the menu scenes: options, the garage, the mode and location pickers, free cash and the
 * two purchase screens. Each one creates named objects, attaches the game's scripts and fills
 * their fields with the objects those scripts later show, hide or write to. All but the two
 * purchase screens start with a fader. Where two scripts work together, the code sets references
 * both ways: the garage and its three upgrade scripts all get the same confirm popup, and that
 * popup is given the garage, the methods object and the wheel and paint scripts. The helpers at
 * the end build the child objects the scenes need: In adds a named child, Under puts a component
 * on it, Holding adds a text and a texture, and UIButton adds a uGUI button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		// ---- Options ------------------------------------------------------------------------

		static void Options()
		{
			Fader();
			// The options script gets its own newly created menu music object. MenuMusicPrefab
			// makes a new one on every call.
			Script<Options_MyScript>("Options").menu_music = MenuMusicPrefab();
		}

		// ---- CarUpgrade (the garage) --------------------------------------------------------

		// The cars, in the order of CarUpgradeScreen_MyScript.carslist (and PlayerCar_MyScript's list):
		// carslist_prefabs is indexed alike.
		static readonly string[] Cars = { "Van", "Trolly", "Vintage_BaseCar", "SmallCar", "IceCream", "Container", "School_Van",
			"Truck_Goods", "Milk_Van", "Truck", "Crane", "Limo", "Jeep", "Sedan", "Swat", "Vintage_Car" };

		static void CarUpgrade()
		{
			// The fader is created first so that its object can be handed to the garage. The ramp
			// with RotateRamp is the object the garage stores as car_Obj.
			GameObject fade = Fader().gameObject;
			MainCamera();
			GameObject ramp = Obj("ramp", "Ramp");
			ramp.With<RotateRamp>();

			CarUpgradeScreen_MyScript garage = Script<CarUpgradeScreen_MyScript>("CarUpgradeScreen", "SelectedCar");
			garage.fadeObject = fade;
			garage.car_Obj = ramp;
			// Select keeps the order of Cars, so carslist_prefabs[4] is the model named
			// "IceCream", and every index lines up with the lists named in the comment above.
			garage.carslist_prefabs = Cars.Select(GarageCar).ToArray();
			garage.setandget_obj = Obj("SetterAndGetter", "SetterAndGetter");
			garage.setandget_obj.With<CarUpgradeLevel_SetandGet>();
			garage.toastMessage = Label("toastMessage");
			garage.toastMessage.With<ShowOrHideToastMessage>();
			garage.lockcar_img = Panel<LockImage_Script>("lockcar_img").gameObject;

			// This sizing script and the garage share the same price labels. The two Holding calls
			// fill the sizes fields, and those labels are then copied into garage.carprice and
			// garage.carsellprice.
			SetFontSizeAndCashIconSizeOfCarUpgradeScreen sizes = Obj("sizes").With<SetFontSizeAndCashIconSizeOfCarUpgradeScreen>();
			// What the garage shows and hides by the car's ownership, each with its labels.
			garage.carprice_obj = Obj("carprice_obj").Holding("carprice", "carprice_cashicon", out sizes.buyingPriceText, out sizes.buyingPriceCashIcon)
				.Holding("buyCar_Text", "buyCar_Back", out garage.buyCar_Text, out garage.buyCar_Back);
			garage.sellprice_obj = Obj("sellprice_obj").Holding("carsellprice", "carsellprice_cashicon", out sizes.sellingPriceText, out sizes.sellingPriceCashIcon)
				.Holding("sellCar_Text", "sellCar_Back", out garage.sellCar_Text, out garage.sellCar_Back);
			garage.playButton_Obj = Obj("playButton_Obj").Holding("play_Text", "play_Back", out garage.play_Text, out garage.play_Back);
			garage.freecash_Obj = Obj("freecash_Obj").Holding("freeCash_Text", "freeCash_Back", out garage.freeCash_Text, out garage.freeCash_Back);
			// The free cash group is built with its labels but starts hidden.
			garage.freecash_Obj.SetActive(false);
			garage.carprice = sizes.buyingPriceText;
			garage.carsellprice = sizes.sellingPriceText;
			// The chained assignment gives one label to both scripts, so the garage's coin total
			// and the sizing script refer to the same object.
			garage.totalcoins_text = sizes.totalTextText = Label("totalcoins_text");

			GameObject methods = Obj("upgrade_methods");
			methods.With<AudioSource>();
			// A single object carries the audio source and all three upgrade scripts. The popup
			// gets this object as upgrade_GO, and it gets the wheel and paint scripts directly.
			CarUpgrade_Methods upgrades = methods.With<CarUpgrade_Methods>();
			CarWheelUpgrade_Methods wheels = methods.With<CarWheelUpgrade_Methods>();
			CarPaintUpgrade_Methods paints = methods.With<CarPaintUpgrade_Methods>();
			ConfirmPopUp_Script popup = PopUp();
			popup.carUpgrade_GO = garage.gameObject;
			popup.upgrade_GO = methods;
			popup.wheels_script = wheels;
			popup.paint_script = paints;
			// Right-to-left assignment hands the same popup object to the garage and to all three
			// upgrade scripts.
			garage.PopUp_GO = upgrades.PopUp_GO = wheels.PopUp_GO = paints.PopUp_GO = popup.gameObject;

			// The uGUI canvas, shown for an owned car: the upgrade tiles, the wheels and the paints,
			// with the tabs that switch between them.
			GameObject canvas = garage.canvasObjects = Obj("Canvas");
			// In adds each group as a child of the canvas at zero offset. Only the upgrade tiles
			// stay visible at first, because the next two lines hide the wheels and the paints.
			GameObject tiles = garage.upgradeButtonsObject = canvas.In("upgrade_buttons");
			GameObject wheelTiles = garage.wheelButtonsObject = canvas.In("wheel_buttons");
			GameObject paintTiles = garage.paintButtonsObject = canvas.In("paint_buttons");
			wheelTiles.SetActive(false);
			paintTiles.SetActive(false);

			// Each call returns the tile button, wires its click to the matching handler on
			// CarUpgrade_Methods, and passes out the tile's title and cost texts into the garage's
			// fields.
			garage.accelupgrade_button = Upgrade(tiles, "acceleration", upgrades.accelerationUpgradeButtonClicked, out garage.accelupgrade_text, out garage.accelupgrade_reqcoinstext);
			garage.speedupgrade_button = Upgrade(tiles, "speed", upgrades.speedUpgradeButtonClicked, out garage.speedupgrade_text, out garage.speedupgrade_reqcoinstext);
			garage.handupgrade_button = Upgrade(tiles, "handling", upgrades.handlingUpgradeButtonClicked, out garage.handupgrade_text, out garage.handupgrade_reqcoinstext);
			garage.brakeupgrade_button = Upgrade(tiles, "brake", upgrades.brakeUpgradeButtonClicked, out garage.brakeupgrade_text, out garage.brakeupgrade_reqcoinstext);

			// Wheels 0-8 (a tile each), and for 3-8 a lock and a price that buy them.
			UnityAction[] unlockWheel = { wheels.unlockWheel3Clicked, wheels.unlockWheel4Clicked, wheels.unlockWheel5Clicked, wheels.unlockWheel6Clicked, wheels.unlockWheel7Clicked, wheels.unlockWheel8Clicked };
			// These are nine wheel tiles, indexed 0 to 8. They get no click listener here.
			wheels.wheelButtons = Enumerable.Range(0, 9).Select(i => wheelTiles.UIButton("wheel" + i)).ToArray();
			// Range(3, 6) yields 3 to 8, so unlockWheel[i - 3] pairs "wheel3_lock" with index 0
			// and "wheel8_lock" with index 5. The lock and the price of a wheel run the same
			// handler.
			wheels.wheelLockButtons = Enumerable.Range(3, 6).Select(i => wheelTiles.UIButton("wheel" + i + "_lock", unlockWheel[i - 3])).ToArray();
			wheels.wheelCoinsText = Enumerable.Range(3, 6).Select(i => wheelTiles.UIButton("wheel" + i + "_price", unlockWheel[i - 3])).ToArray();
			// The selected and normal sprites are looked up by the same 0 to 8 index as
			// wheelButtons.
			wheels.selectedimages = Enumerable.Range(0, 9).Select(i => EngineHost.Asset<Sprite>("wheel" + i + "_selected")).ToArray();
			wheels.normalimages = Enumerable.Range(0, 9).Select(i => EngineHost.Asset<Sprite>("wheel" + i + "_normal")).ToArray();

			UnityAction[] unlockPaint = { paints.unlockPaint3Clicked, paints.unlockPaint4Clicked, paints.unlockPaint5Clicked, paints.unlockPaint6Clicked, paints.unlockPaint7Clicked, paints.unlockPaint8Clicked };
			// Only paints 3 to 8 get tiles here, each wired to its unlock handler. No reference to
			// these buttons is kept.
			for (int i = 3; i <= 8; i++) paintTiles.UIButton("paint" + i, unlockPaint[i - 3]);

			// Each tab shows its group and hides the others.
			garage.updagradeTabButton = Tab(canvas, "upgrade_tab", garage.upgradeTabClicked, () => wheelTiles.SetActive(false), () => paintTiles.SetActive(false));
			// Listeners run in the order they were added. The wheels tab hides the upgrade and
			// paint groups, then shows the wheels; the paint tab does the same for paints. The
			// upgrade tab calls the garage's own handler and hides the other two groups.
			garage.wheelsTabButton = Tab(canvas, "wheels_tab", () => tiles.SetActive(false), () => paintTiles.SetActive(false), () => wheelTiles.SetActive(true));
			garage.paintTabButton = Tab(canvas, "paint_tab", () => tiles.SetActive(false), () => wheelTiles.SetActive(false), () => paintTiles.SetActive(true));
		}

		// A garage car: its model (shown by its name), on the turntable.
		static GameObject GarageCar(string name)
		{
			// Each call makes a new model from the prefab of that name and sets a TextMesh on it
			// that shows the name.
			GameObject car = EngineHost.Prefab(name);
			car.With<TextMesh>().text = name;
			car.With<CarControl_CarUpgrade>();
			return car;
		}

		// An upgrade tile: the button with its title, and the cost that hides at the maximum level.
		static Button Upgrade(GameObject tiles, string stat, UnityAction click, out Text title, out Text cost)
		{
			// The names come from the stat. For "speed" they are the button "upgrade_speed", the
			// text "speed_title" under it, and "speed_coins" nested one level deeper under
			// "speed_cost".
			Button tile = tiles.UIButton("upgrade_" + stat, click);
			title = tile.gameObject.Under<Text>(stat + "_title");
			cost = tile.gameObject.In(stat + "_cost").Under<Text>(stat + "_coins");
			return tile;
		}

		/// <summary>
		/// Returns the tab's GameObject, not the Button, because the garage fields hold objects.
		/// The "_text" child is created but not stored.
		/// </summary>
		static GameObject Tab(GameObject canvas, string name, params UnityAction[] clicks)
		{
			Button tab = canvas.UIButton(name);
			foreach (UnityAction click in clicks) tab.onClick.AddListener(click);
			tab.gameObject.Under<Text>(name + "_text");
			return tab.gameObject;
		}

		// ---- SelectGameMode, SelectEndlessMode, SelectLocation --------------------------------

		static void SelectGameMode()
		{
			Fader();
			// The daily bonus and challenge labels are given to both the menu script and the
			// labels script through chained assignment.
			SelectMode_MyScript menu = Script<SelectMode_MyScript>("SelectMode");
			SelectModeTextAndFontSize labels = Obj("mode_labels").With<SelectModeTextAndFontSize>();
			labels.dailybonus_text = menu.dailybonus_text = Label("dailybonus_text");
			labels.challenge_text = menu.challenge_text = Label("challenge_text");
			labels.title = Label("title");
			labels.title.With<SetGameModeTitleTextSIze>();
			// Named for none of its hard-coded English labels, so it only sizes the text.
			labels.endless_text = Label("endless_text");
			// The endless label is kept only by the labels script and carries its own sizing
			// script.
			labels.endless_text.With<SelectGameMode_TextTitleAndSize>();
			Panel<SelectModeTitle_back>("title_back");
		}

		static void SelectEndlessMode()
		{
			Fader();
			// This screen needs only its script, one sizing object and the high score background.
			Script<SelectEnlessMode>("SelectEndlessMode");
			Obj("mode_labels").With<SetFontAndSizeEndlessMode>();
			Panel<HighScore_back>("highscore_back");
		}

		static void SelectLocation()
		{
			Fader();
			// The picker and the popup reference each other, as in the garage. The three price
			// groups each hold a text and a cash icon that the sizing script also receives.
			SelectAtmosphere_MyScript picker = Script<SelectAtmosphere_MyScript>("SelectAtmosphere");
			SetFontSizeAndCashIconSizeOfSelectLocation sizes = Obj("sizes").With<SetFontSizeAndCashIconSizeOfSelectLocation>();
			ConfirmPopUp_Script popup = PopUp();
			popup.selectAtmosphere_GO = picker.gameObject;
			picker.PopUp_GO = popup.gameObject;
			picker.toastMessage = sizes.toastMessage = Label("toastMessage");
			// The toast label is shared with the sizing script and starts hidden.
			picker.toastMessage.SetActive(false);
			picker.desert_PriceGO = Obj("desert_PriceGO").Holding("desertPriceText", "desertCashIcon", out sizes.desertPriceText, out sizes.desertCashIcon);
			picker.snow_PriceGO = Obj("snow_PriceGO").Holding("snowPriceText", "snowCashIcon", out sizes.snowPriceText, out sizes.snowCashIcon);
			picker.night_PriceGO = Obj("night_PriceGO").Holding("nightPriceText", "nightCashIcon", out sizes.nightPriceText, out sizes.nightCashIcon);
		}

		// ---- FreeCash and the purchase screens ------------------------------------------------

		static void FreeCash()
		{
			Fader();
			Script<SetFontAndSize_FreeCash>("FreeCash");
		}

		static void BillingAndroid()
		{
			// The Android purchase screen is only one object with its text and font script.
			Obj("InAppPurchase").With<InAppPurChaseTextAndFontAndroid>();
		}

		static void BillingIOS()
		{
			// Each title is placed under the same holder as its button, so hiding ads_Obj or
			// doublecash_Obj hides the title as well.
			InAppPurchaseTextAndFontSIze labels = Obj("InAppPurchase").With<InAppPurchaseTextAndFontSIze>();
			// The two items that hide, each as a whole, once owned.
			labels.ads_Obj = Obj("ads_Obj").Holding("removeads_hundred_btn_text", "removeads_hundred_btn_back", out labels.removeads_hundred_btn_text, out labels.removeads_hundred_btn_back);
			labels.removeads_title = labels.ads_Obj.Under<GUIText>("removeads_title").gameObject;
			labels.doublecash_Obj = Obj("doublecash_Obj").Holding("doublecash_hundred_btn_text", "doublecash_hundred_btn_back", out labels.doublecash_hundred_btn_text, out labels.doublecash_hundred_btn_back);
			labels.doublecash_title = labels.doublecash_Obj.Under<GUIText>("doublecash_title").gameObject;
		}

		// ---- shared pieces --------------------------------------------------------------------

		/// <summary>The menu music prefab that the screens create once (tag MenuMusic).</summary>
		static GameObject MenuMusicPrefab()
		{
			GameObject music = EngineHost.Prefab("menu_music");
			// The object is tagged "MenuMusic" and gets an AudioSource and the MenuMusic script.
			music.tag = "MenuMusic";
			music.With<AudioSource>();
			music.With<MenuMusic>();
			return music;
		}

		/// <summary>The yes/no popup; its texts sit under the popUp object it shows and hides.</summary>
		static ConfirmPopUp_Script PopUp()
		{
			// All six parts sit under popUp. Only popUp is set inactive, so the script's own
			// object stays active while the dialog starts hidden.
			ConfirmPopUp_Script popup = Script<ConfirmPopUp_Script>("ConfirmPopUp");
			GameObject shown = popup.popUp = Obj("popUp");
			popup.background = shown.Under<GUITexture>("popup_background").gameObject;
			popup.title = shown.Under<GUIText>("popup_title").gameObject;
			popup.yes_text = shown.Under<GUIText>("yes_text").gameObject;
			popup.yes_back = shown.Under<GUITexture>("yes_back").gameObject;
			popup.no_text = shown.Under<GUIText>("no_text").gameObject;
			popup.no_back = shown.Under<GUITexture>("no_back").gameObject;
			// The popup_empty texture is handed to the script along with the parts.
			popup.empty_texture = EngineHost.Asset<Texture>("popup_empty");
			shown.SetActive(false);
			return popup;
		}

		/// <summary>Puts a text and a texture (a label and its icon or button) under an object that a
		/// script shows and hides.</summary>
		static GameObject Holding(this GameObject parent, string text, string texture, out GameObject textObj, out GameObject textureObj)
		{
			// Returns the parent rather than the children so calls can chain, as carprice_obj does
			// with two Holding calls.
			textObj = parent.Under<GUIText>(text).gameObject;
			textureObj = parent.Under<GUITexture>(texture).gameObject;
			return parent;
		}

		static GameObject In(this GameObject parent, string name)
		{
			// Adds a new object named name as a child of parent at zero offset.
			return EngineHost.Child(parent, Obj(name), Vector3.zero);
		}

		static T Under<T>(this GameObject parent, string name) where T : Component
		{
			// Returns the new component, not the child object. Callers needing the object use
			// .gameObject.
			return parent.In(name).With<T>();
		}

		/// <summary>A uGUI button (with the Image that Selectable.image reads), wired as the Inspector did.</summary>
		static Button UIButton(this GameObject parent, string name, UnityAction click = null)
		{
			// The Image is added before the Button on the same child. A listener is added only
			// when click is not null, so tiles built without one, such as the wheels, have no
			// handler.
			Button button = parent.Under<Image>(name).gameObject.With<Button>();
			if (click != null) button.onClick.AddListener(click);
			return button;
		}
	}
}
