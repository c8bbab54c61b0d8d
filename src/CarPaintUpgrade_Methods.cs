using UnityEngine;

/// <summary>
/// Paint shop for the garage's selected car, the twin of CarWheelUpgrade_Methods: paints 3 to 8
/// are bought with coins. unlockPaintNClicked asks through the popup ("UpgradePaintN"); its Yes
/// calls unlockPaintNConfirm, which takes the price, or offers to buy cash when coins are short,
/// and stores "<car>_paintN_purchased" = "true". A paint already bought is not offered or charged
/// again.
/// </summary>
[System.Serializable]
public class CarPaintUpgrade_Methods : MonoBehaviour
{
	public int PAINT3_PRICE = 500;
	public int PAINT4_PRICE = 1000;
	public int PAINT5_PRICE = 2000;
	public int PAINT6_PRICE = 2000;
	public int PAINT7_PRICE = 3000;
	public int PAINT8_PRICE = 3500;

	public CarUpgradeScreen_MyScript carupgrade;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;

	int soundEnabled;

	public virtual void Start()
	{
		soundEnabled = PlayerPrefs.GetInt("GameSound", 1);

		confirmPopUp_Script = (ConfirmPopUp_Script)PopUp_GO.GetComponent("ConfirmPopUp_Script");

		GameObject selectedCarGO = GameObject.FindGameObjectWithTag("SelectedCar");
		carupgrade = (CarUpgradeScreen_MyScript)selectedCarGO.GetComponent("CarUpgradeScreen_MyScript");
	}

	public virtual void unlockPaint3Clicked() { unlockPaintClicked(3, PAINT3_PRICE); }
	public virtual void unlockPaint4Clicked() { unlockPaintClicked(4, PAINT4_PRICE); }
	public virtual void unlockPaint5Clicked() { unlockPaintClicked(5, PAINT5_PRICE); }
	public virtual void unlockPaint6Clicked() { unlockPaintClicked(6, PAINT6_PRICE); }
	public virtual void unlockPaint7Clicked() { unlockPaintClicked(7, PAINT7_PRICE); }
	public virtual void unlockPaint8Clicked() { unlockPaintClicked(8, PAINT8_PRICE); }

	public virtual void unlockPaint3Confirm() { unlockPaintConfirm(3, PAINT3_PRICE); }
	public virtual void unlockPaint4Confirm() { unlockPaintConfirm(4, PAINT4_PRICE); }
	public virtual void unlockPaint5Confirm() { unlockPaintConfirm(5, PAINT5_PRICE); }
	public virtual void unlockPaint6Confirm() { unlockPaintConfirm(6, PAINT6_PRICE); }
	public virtual void unlockPaint7Confirm() { unlockPaintConfirm(7, PAINT7_PRICE); }
	public virtual void unlockPaint8Confirm() { unlockPaintConfirm(8, PAINT8_PRICE); }

	/// <summary>
	/// Purchase flags are stored per car as strings, e.g. "Van_paint5_purchased" = "true".
	/// </summary>
	public virtual bool isPaintPurchased(int paintNo)
	{
		return PlayerPrefs.GetString(carupgrade.selectedCar + "_paint" + paintNo + "_purchased", "false") == "true";
	}

	public virtual void unlockPaintClicked(int paintNo, int price)
	{
		playClickSound();
		if (isPaintPurchased(paintNo))
		{
			return;
		}
		// The message's "1" stands for the price, as in the wheel and upgrade messages.
		string upgradeConfirmationMsg = Language.Get("UPGRADE_PAINT_MESSAGE");
		upgradeConfirmationMsg = upgradeConfirmationMsg.Replace("1", price + " ");
		confirmPopUp_Script.showPopUp(upgradeConfirmationMsg, "UpgradePaint" + paintNo);
	}

	public virtual void unlockPaintConfirm(int paintNo, int price)
	{
		if (isPaintPurchased(paintNo))
		{
			return;
		}
		int cash = PlayerPrefs.GetInt("TotalCoins", 0);
		if (cash < price)
		{
			confirmPopUp_Script.showPopUp(Language.Get("INSUFFICIENT_CASH_MESSAGE"), "BuyCash");
		}
		else
		{
			cash -= price;
			PlayerPrefs.SetInt("TotalCoins", cash);
			carupgrade.updateTotalCoinsText();
			PlayerPrefs.SetString(carupgrade.selectedCar + "_paint" + paintNo + "_purchased", "true");
		}
	}

	public virtual void playClickSound()
	{
		if (soundEnabled == 1)
		{
			AudioSource audioSource = GetComponent<AudioSource>();
			if (audioSource != null)
			{
				audioSource.Play();
			}
		}
	}
}
