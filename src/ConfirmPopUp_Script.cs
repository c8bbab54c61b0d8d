//ConfirmPopUp_Script Script
using UnityEngine;

/// <summary>
/// One confirmation dialog is shared by the car upgrade and atmosphere screens. showPopUp stores an
/// action key and a title. The invisible OnGUI buttons call yesButtonClicked or noButtonClicked,
/// and yesButtonClicked sends the key to the matching confirm method on one of the linked scripts.
/// </summary>
[System.Serializable]
public class ConfirmPopUp_Script : MonoBehaviour
{
    //upgrade cars
    public CarUpgradeScreen_MyScript carupgrade_script;
    /// <summary>
    /// Start never assigns wheels_script or paint_script, so these are used exactly as they are
    /// already set.
    /// </summary>
    public CarUpgrade_Methods upgrade_script;
    public CarWheelUpgrade_Methods wheels_script;
    public CarPaintUpgrade_Methods paint_script;
    //atmosphere/environment
    public SelectAtmosphere_MyScript atmosphere_script;

    //gui attributes
    public GameObject popUp;
    public GameObject background;
    public GameObject title;
    public GameObject yes_text;
    public GameObject yes_back;
    public GameObject no_text;
    public GameObject no_back;
    public Texture empty_texture;

    /// <summary>
    /// popUpShowing decides whether OnGUI draws the buttons. typeOfPopUp holds the pending action
    /// key and is empty while the popup is hidden.
    /// </summary>
    public bool popUpShowing;
    public string typeOfPopUp;

    public GameObject carUpgrade_GO;
    public GameObject upgrade_GO;
    public GameObject wheels_GO;
    public GameObject paint_GO;
    /// <summary>
    /// The preference is read once in Start, so a later change to "GameSound" has no effect here
    /// until Start runs again.
    /// </summary>
    private int soundEnabled;

    public GameObject selectAtmosphere_GO;

    public virtual void Start()
    {
        soundEnabled = PlayerPrefs.GetInt("GameSound", 1);
        // Start resolves only one set of scripts. If carUpgrade_GO is set, upgrade_GO must be set
        // as well, and the atmosphere script is then not looked up.
        if (carUpgrade_GO != null)
        {
            carupgrade_script = (CarUpgradeScreen_MyScript)carUpgrade_GO.GetComponent("CarUpgradeScreen_MyScript");
            upgrade_script = (CarUpgrade_Methods)upgrade_GO.GetComponent("CarUpgrade_Methods");
        }
        else if (selectAtmosphere_GO != null)
        {
            atmosphere_script = (SelectAtmosphere_MyScript)selectAtmosphere_GO.GetComponent("SelectAtmosphere_MyScript");
        }

        //floats
        float popUpWidth = 0.6F * Screen.width;
        // The popup is 60% of the screen width and a quarter of that high, centred by the negative
        // half offsets. At 1280 pixels wide this gives 768 x 192 at (-384, -96).
        float popUpHeight = 0.25F * popUpWidth;
        int buttonBaseWidth = Screen.width / 6;
        // Screen.height / 12 is integer division done before the float conversion. At 1280x720 the
        // button backgrounds are 0.6*213 = 127.8 by 0.6*60 = 36 pixels.
        float buttonBaseHeight = Screen.height / 12;

        //set gui attributes
        background.GetComponent<GUITexture>().pixelInset = new Rect(-popUpWidth / 2, -popUpHeight / 2, popUpWidth, popUpHeight);
        title.GetComponent<GUIText>().fontSize = (int)(0.023F * Screen.width);
        yes_text.GetComponent<GUIText>().text = Language.Get("YES");
        no_text.GetComponent<GUIText>().text = Language.Get("NO");
        yes_text.GetComponent<GUIText>().fontSize = (int)((0.015f) * Screen.width);
        no_text.GetComponent<GUIText>().fontSize = (int)((0.015f) * Screen.width);
        yes_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, (0.6f * buttonBaseWidth), (0.6f * buttonBaseHeight));
        no_back.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, (0.6f * buttonBaseWidth), (0.6f * buttonBaseHeight));
    }

    public virtual void showPopUp(string title_text, string popup_type)
    {
        // The key must exactly match one of the strings tested in yesButtonClicked, including
        // case. Otherwise pressing yes only closes the popup.
        typeOfPopUp = popup_type;
        title.GetComponent<GUIText>().text = title_text;
        popUp.gameObject.SetActive(true);
        popUpShowing = true;
    }

    public virtual void yesButtonClicked()
    {
        playClickSound();
        // This copy of the key is compared after dispatch, to detect whether the confirm method
        // replaced it.
        string shownType = typeOfPopUp;
        // Each known key calls one confirm method on the script that owns that action. A key that
        // matches none of them calls nothing.
        if (typeOfPopUp == "SellCar")
        {
            carupgrade_script.sellCarConfirm();
        }
        else if (typeOfPopUp == "BuyCar")
        {
            carupgrade_script.carPurchaseConfirm();
        }
        else if (typeOfPopUp == "BuyCash")
        {
            carupgrade_script.buyCashClicked();
        }
        else if (typeOfPopUp == "UpgradeAcceleration")
        {
            upgrade_script.accelerationUpgradeConfirm();
        }
        else if (typeOfPopUp == "UpgradeSpeed")
        {
            upgrade_script.speedUpgradeConfirm();
        }
        else if (typeOfPopUp == "UpgradeHandling")
        {
            upgrade_script.handlingUpgradeConfirm();
        }
        else if (typeOfPopUp == "UpgradeBrake")
        {
            upgrade_script.brakeUpgradeConfirm();
        }
        else if (typeOfPopUp == "UpgradeWheel3")
        {
            wheels_script.unlockWheel3Confirm();
        }
        else if (typeOfPopUp == "UpgradeWheel4")
        {
            wheels_script.unlockWheel4Confirm();
        }
        else if (typeOfPopUp == "UpgradeWheel5")
        {
            wheels_script.unlockWheel5Confirm();
        }
        else if (typeOfPopUp == "UpgradeWheel6")
        {
            wheels_script.unlockWheel6Confirm();
        }
        else if (typeOfPopUp == "UpgradeWheel7")
        {
            wheels_script.unlockWheel7Confirm();
        }
        else if (typeOfPopUp == "UpgradeWheel8")
        {
            wheels_script.unlockWheel8Confirm();
        }
        else if (typeOfPopUp == "UpgradePaint3")
        {
            paint_script.unlockPaint3Confirm();
        }
        else if (typeOfPopUp == "UpgradePaint4")
        {
            paint_script.unlockPaint4Confirm();
        }
        else if (typeOfPopUp == "UpgradePaint5")
        {
            paint_script.unlockPaint5Confirm();
        }
        else if (typeOfPopUp == "UpgradePaint6")
        {
            paint_script.unlockPaint6Confirm();
        }
        else if (typeOfPopUp == "UpgradePaint7")
        {
            paint_script.unlockPaint7Confirm();
        }
        else if (typeOfPopUp == "UpgradePaint8")
        {
            paint_script.unlockPaint8Confirm();
        }
        else if (typeOfPopUp == "UnlockDesert")
        {
            atmosphere_script.desertPurchaseConfirm();
        }
        else if (typeOfPopUp == "UnlockSnow")
        {
            atmosphere_script.snowPurchaseConfirm();
        }
        else if (typeOfPopUp == "UnlockNight")
        {
            atmosphere_script.nightPurchaseConfirm();
        }

        // Hides this popup, even for an unknown key, unless the confirm opened another (BuyCash).
        if (typeOfPopUp == shownType) hidePopUp();
    }

    public virtual void noButtonClicked()
    {
        playClickSound();
        hidePopUp();
    }

    public virtual void hidePopUp()
    {
        // Clearing the key and the title means a stale action cannot run when the popup is next
        // shown with a different key.
        typeOfPopUp = string.Empty;
        title.GetComponent<GUIText>().text = string.Empty;
        popUp.gameObject.SetActive(false);
        popUpShowing = false;
    }

    public virtual void playClickSound()
    {
        // Sound plays only when the stored preference is exactly 1. Any other value keeps the
        // click silent.
        if (soundEnabled == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public virtual void OnGUI()
    {
        if (popUpShowing == true)
        {
            // A clear background and an empty texture make these buttons invisible click areas.
            GUI.backgroundColor = Color.clear;
            int buttonheight = (int)(Screen.height * 0.05f);
            // Each button is 10% of the screen wide and 5% high, with its bottom edge at 59% of
            // the height. At 1280x720 the yes button is at x 480, y 388.8, 128 x 36, and the no
            // button is at x 684.8.
            if (GUI.Button(new Rect((Screen.width * 0.375f), (Screen.height * 0.59f) - buttonheight, Screen.width * 0.1f, buttonheight), empty_texture))
            {
                yesButtonClicked();
            }
            if (GUI.Button(new Rect((Screen.width * 0.535f), (Screen.height * 0.59f) - buttonheight, Screen.width * 0.1f, buttonheight), empty_texture))
            {
                noButtonClicked();
            }
        }
    }

}
