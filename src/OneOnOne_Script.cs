/*
 * Runs the result screen shown at the end of a one-on-one race. GetAndShowResult sets the payout
 * multiplier, sizes the text to the screen, adds the award to the saved coin total and lays out
 * the button artwork. OnGUI then draws invisible buttons each frame over the same regions. Each
 * button stores a scene name under "LoadLevel" and loads the "Loading" scene. doubleCashMutiplier
 * is shared by the payout, the button layout and OnGUI, so it must be set before
 * addCoinsToTotalCoins and setQuitAndRestartPosition run.
 */
using System;

[Serializable]
public class OneOnOne_Script : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject gameover_totalgamecoins;
    public UnityEngine.GameObject OneOnOneStatus_titile;
    public UnityEngine.GameObject OneOnOne_cash_GO;
    public UnityEngine.GameObject OneOnOne_mess;
    public UnityEngine.GameObject OneOnOne_cash;
    public UnityEngine.GameObject OneOnOne_cash_text;
    public UnityEngine.Texture empty_texture;
    public UnityEngine.GameObject transparent_back;
    public UnityEngine.GameObject menu_music;
    public int totalcoins = 0;
    /// <summary>
    /// Holds 1 or 2. The constructor sets it to 1, so OnGUI offers the double-cash button until
    /// GetAndShowResult reads the saved preference.
    /// </summary>
    private int doubleCashMutiplier;
    public UnityEngine.GameObject quit_text;
    public UnityEngine.GameObject quit_back;
    public UnityEngine.GameObject restart_text;
    public UnityEngine.GameObject restart_back;
    public UnityEngine.GameObject doublecash_text;
    public UnityEngine.GameObject doublecash_back;
    public UnityEngine.GameObject doublecash_GO;
    /// <summary>
    /// Read once in Start with a default. buyCashClicked and checkAndShowBuyCash compare it only on
    /// Android.
    /// </summary>
    private string androidMode;

    public OneOnOne_Script()
    {
        doubleCashMutiplier = 1;
    }

    public virtual void Start()
    {
        androidMode = UnityEngine.PlayerPrefs.GetString("AndroidMode", "Google");
        checkAndShowBuyCash();
    }

    public virtual void checkAndShowBuyCash()
    {
        // Hides the double-cash group only on Android when androidMode equals this string.
        // Everywhere else the group keeps its scene state.
        if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) && (androidMode == "Amazon"))
        {
            doublecash_GO.SetActive(false);
        }
    }

    /// <summary>
    /// status is true for a win; carnum picks the cash tier. The multiplier must be set
    /// before coins are added, since the payout and the double-cash button both read it.
    /// </summary>
    public virtual void GetAndShowResult(bool status, int carnum)
    {
        setDoubleCashMultiplier();
        UnityEngine.Object.Instantiate(transparent_back, new UnityEngine.Vector3(0, 0, -10), UnityEngine.Quaternion.identity);
        // Font sizes scale with screen height. On a 1080-pixel screen the title is 108 and both
        // cash lines are 75, because 0.07 × 1080 = 75.6 is truncated by the int cast.
        OneOnOneStatus_titile.GetComponent<UnityEngine.GUIText>().fontSize = (int) ((UnityEngine.Screen.height * 0.1f));
        OneOnOne_cash.GetComponent<UnityEngine.GUIText>().fontSize = (int) ((UnityEngine.Screen.height * 0.07f));
        OneOnOne_cash_text.GetComponent<UnityEngine.GUIText>().fontSize = (int) ((UnityEngine.Screen.height * 0.07f));
        // Reloads the persisted total before adding, so the award is added to the saved value
        // rather than to the inspector value.
        totalcoins = UnityEngine.PlayerPrefs.GetInt("TotalCoins", 0);
        addCoinsToTotalCoins(status, carnum);
        setQuitAndRestartPosition();
    }

    public virtual void setDoubleCashMultiplier()
    {
        // Only the exact string "false" gives 1. A missing key reads as "false"; any other stored
        // string doubles the payout.
        if (UnityEngine.PlayerPrefs.GetString("DoubleCash", "false") == "false")
        {
            doubleCashMutiplier = 1;
        }
        else
        {
            doubleCashMutiplier = 2;
        }
    }

    public virtual void setQuitAndRestartPosition()
    {
        // These sizes match the ones OnGUI computes, so the GUITexture backgrounds line up with
        // the click regions. Change both places together.
        int buttonWidth = UnityEngine.Screen.width / 6;
        int buttonHeight = UnityEngine.Screen.height / 12;
        // Scales with width: a 1920-pixel screen gives 43, from 43.2 truncated.
        quit_text.GetComponent<UnityEngine.GUIText>().fontSize = (int) (UnityEngine.Screen.width * 0.0225f);
        restart_text.GetComponent<UnityEngine.GUIText>().fontSize = (int) (UnityEngine.Screen.width * 0.0225f);
        quit_text.GetComponent<UnityEngine.GUIText>().text = Language.Get("QUIT");
        restart_text.GetComponent<UnityEngine.GUIText>().text = Language.Get("RESTART");
        quit_back.GetComponent<UnityEngine.GUITexture>().pixelInset = new UnityEngine.Rect(0, 0, buttonWidth, 1.1f * buttonHeight);
        restart_back.GetComponent<UnityEngine.GUITexture>().pixelInset = new UnityEngine.Rect(0, 0, buttonWidth, 1.1f * buttonHeight);
        // The double-cash button is styled only while the multiplier is 1. At 2 the group is
        // hidden, and OnGUI also skips its click region.
        if (doubleCashMutiplier == 1)
        {
            doublecash_text.GetComponent<UnityEngine.GUIText>().fontSize = (int) (UnityEngine.Screen.width * 0.015f);
            doublecash_text.GetComponent<UnityEngine.GUIText>().text = getDoubleCashText();
            doublecash_back.GetComponent<UnityEngine.GUITexture>().pixelInset = new UnityEngine.Rect(0, 0, buttonWidth, 0.8f * buttonHeight);
        }
        else
        {
            doublecash_GO.gameObject.SetActive(false);
        }
    }

    public virtual string getDoubleCashText()
    {
        string doubleCashString = Language.Get("DOUBLE_CASH");
        // Every space becomes a line break, so a multi-word label stacks inside the narrow button.
        doubleCashString = doubleCashString.Replace(" ", "\n");
        return doubleCashString;
    }

    public virtual void addCoinsToTotalCoins(bool status, int carnum)
    {
        int amount = 0;
        int rate;
        // Tiers: carnum below 5, including negatives, pays 1000; 5–9 pays 2000; 10 and above pays
        // 3000. Example: carnum 7 with the multiplier at 2 wins 4000.
        if (carnum < 5)
        {
            rate = 1000;
        }
        else if (carnum < 10)
        {
            rate = 2000;
        }
        else
        {
            rate = 3000;
        }
        // On a loss, amount stays 0, so the cash line shows 0 and the saved total keeps its value.
        if (status)
        {
            amount = doubleCashMutiplier * rate;
            OneOnOneStatus_titile.GetComponent<UnityEngine.GUIText>().text = Language.Get("YOU_WON") + " !!!";
            OneOnOne_mess.GetComponent<UnityEngine.GUIText>().text = "★★★ " + Language.Get("CASH_WON") + " ★★★";
        }
        else
        {
            OneOnOneStatus_titile.GetComponent<UnityEngine.GUIText>().text = Language.Get("YOU_LOSE") + " !!!";
            OneOnOne_mess.GetComponent<UnityEngine.GUIText>().text = "☆☆☆ " + Language.Get("TRY_AGAIN") + " ☆☆☆";
        }
        OneOnOne_cash_GO.SetActive(true);
        OneOnOne_cash.GetComponent<UnityEngine.GUIText>().text = amount.ToString();
        totalcoins += amount;
        gameover_totalgamecoins.GetComponent<UnityEngine.GUIText>().text = totalcoins + " ";
        // Saving here makes the new total persist through the scene load that any of the buttons
        // triggers.
        UnityEngine.PlayerPrefs.SetInt("TotalCoins", totalcoins);
    }

    public virtual void menuButtonClicked()
    {
        // Ensures menu music exists before leaving this scene.
        checkAndCreateMenuMusic();
        UnityEngine.PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
        UnityEngine.Application.LoadLevel("Loading");
    }

    public virtual void checkAndCreateMenuMusic()
    {
        // Acts only when GameMusic is 1, which is the default. Nothing is created if any object
        // tagged "MenuMusic" already exists.
        if (UnityEngine.PlayerPrefs.GetInt("GameMusic", 1) == 1)
        {
            UnityEngine.GameObject[] sounds = UnityEngine.GameObject.FindGameObjectsWithTag("MenuMusic");
            if (sounds.Length < 1)
            {
                UnityEngine.Object.Instantiate(menu_music, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
            }
        }
    }

    public virtual void buyCashClicked()
    {
        // Picks the purchase scene by platform and androidMode. If no branch matches, "LoadLevel"
        // keeps whatever it held before, and "Loading" is still loaded.
        if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) && (androidMode == "Amazon"))
        {
            UnityEngine.PlayerPrefs.SetString("LoadLevel", "AmazonBilling");
        }
        else if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) && (androidMode == "Google"))
        {
            UnityEngine.PlayerPrefs.SetString("LoadLevel", "BillingImplementationExample");
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            UnityEngine.PlayerPrefs.SetString("LoadLevel", "BillingExample_IOS");
        }
        UnityEngine.Application.LoadLevel("Loading");
    }

    public virtual void OnGUI()
    {
        // A clear background leaves the buttons' own drawing invisible, so the GUIText and
        // GUITexture objects supply the visuals.
        UnityEngine.GUI.backgroundColor = UnityEngine.Color.clear;
        // GUI y counts down from the top, so the buttons sit at three quarters of the screen
        // height. On a 1920×1080 screen: buttons are 320×90 at y 810, Restart is at x 1040 and
        // Menu at x 960 − 320 − 80 = 560.
        int guiYPosition = UnityEngine.Screen.height - (UnityEngine.Screen.height / 4);
        int buttonWidth = UnityEngine.Screen.width / 6;
        int buttonHeight = UnityEngine.Screen.height / 12;
        float buttonXPosition = UnityEngine.Screen.width / 2 - buttonWidth - buttonWidth / 4;
        // The button right of center reloads "PlayGame" through the Loading scene.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + buttonWidth / 4, guiYPosition, buttonWidth, buttonHeight), empty_texture))
        {
            UnityEngine.PlayerPrefs.SetString("LoadLevel", "PlayGame");
            UnityEngine.Application.LoadLevel("Loading");
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(buttonXPosition, guiYPosition, buttonWidth, buttonHeight), empty_texture))
        {
            menuButtonClicked();
        }
        // Because && short-circuits, the double-cash button is not drawn at all when the
        // multiplier is 2. At 1920×1080 it sits at x 1424, y 745.2, height 72.
        if ((doubleCashMutiplier == 1) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + buttonWidth / 4 + UnityEngine.Screen.width * 0.2f, guiYPosition - UnityEngine.Screen.height * 0.06f, buttonWidth, 0.8f * buttonHeight), empty_texture)))
        {
            buyCashClicked();
        }
    }
}
