/*
 * Builds the end-of-run results screen. GetAndShowResult first fixes the two cash multipliers. It
 * then reads score, distance, overtakes, opposite-lane time, top-speed time and bonus from the
 * objects tagged ScoreBoard, Car and OvertakeDetectLeft/Right, and turns each value into a coin
 * count shown as value × rate. The addCoinsToTotalCoins coroutine adds these counts to the saved
 * TotalCoins, records scores in PlayerPrefs and sets gameover after half a second. OnGUI draws
 * invisible buttons only once gameover is true, laid over the quit, restart and double-cash
 * visuals that setQuitAndRestartPosition sizes, and each button hands off to another scene through
 * the LoadLevel preference.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class GameOver_ScoreBoard : MonoBehaviour
{
    public GameObject gameover_totalscore;
    public GameObject gameover_totaldistance;
    public GameObject gameover_totalovertakes;
    public GameObject gameover_oppositedirectiontime;
    public GameObject gameover_highspeedtime;
    
    public GameObject gameover_totaldistance_text;
    public GameObject gameover_totalovertakes_text;
    public GameObject gameover_oppositedirectiontime_text;
    public GameObject gameover_highspeedtime_text;
    
    public GameObject gameover_totaldistance_cash;
    public GameObject gameover_totalovertakes_cash;
    public GameObject gameover_oppositedirectiontime_cash;
    public GameObject gameover_highspeedtime_cash;
    public GameObject gameover_totalcashingame;
    public GameObject gameover_score_back;
    public GameObject gameover_totalgamecoins;
    public GameObject gameover_bonussubtext;
    
    
    /// <summary>
    /// Coin amounts per category, each filled by its set* method and summed in
    /// addCoinsToTotalCoins.
    /// </summary>
    public float highspeedTime_coinscount;
    public float oppositeDistanceTime_coinscount;
    public float distance_coinscount;
    public float overtakes_coinscount;
    
    /// <summary>
    /// Display strings use two decimals (F2); overtakes holds the raw left plus right count.
    /// </summary>
    public string distance;
    public float overtakes;
    public string oppositeDistanceTime;
    public string highspeedTime;
    /// <summary>
    /// Loaded from the TotalCoins preference in GetAndShowResult, raised by this run's cash, then
    /// saved back.
    /// </summary>
    public int totalcoins;
    public int totalscore;
    /// <summary>
    /// Set from the Atmosphere preference; for Day or any unlisted value setGameModeCashMultiplier
    /// leaves it at its current (Inspector) value.
    /// </summary>
    public float gameModeCashMutiplier;
    public Texture empty_texture;
    /// <summary>
    /// Becomes true half a second into addCoinsToTotalCoins; OnGUI draws no buttons until then.
    /// </summary>
    public bool gameover;
    public int bonuscash;
    
    /// <summary>
    /// 1 without the DoubleCash purchase, 2 with it; it scales every per-unit rate and decides
    /// whether the double-cash offer is shown.
    /// </summary>
    int doubleCashMutiplier = 1;
    
    public GameObject transparent_back;
    public GameObject menu_music;
    
    public GameObject quit_text;
    public GameObject quit_back;
    
    public GameObject restart_text;
    public GameObject restart_back;
    
    public GameObject doublecash_text;
    public GameObject doublecash_back;
    
    public GameObject doublecash_GO;
    
    /// <summary>
    /// Store selector from the AndroidMode preference, defaulting to Google; used to hide the
    /// double-cash offer and to pick the billing scene.
    /// </summary>
    private string androidMode;

    public virtual void Start()
    {
        androidMode = PlayerPrefs.GetString("AndroidMode", "Google");
        checkAndShowBuyCash();
    }
    
    public virtual void checkAndShowBuyCash()
    {
        // On Amazon Android builds the double-cash offer object is disabled at start.
        if (Application.platform== RuntimePlatform.Android && androidMode == "Amazon")
            doublecash_GO.SetActive(false);
	}

    public virtual void GetAndShowResult(string highScorePrefName)
    {
        // Both multipliers must be set before the set* calls below, because every rate is computed
        // from them.
        setGameModeCashMultiplier();
        setDoubleCashMultiplier();
        
        Instantiate(transparent_back, new Vector3(0, 0, -10), Quaternion.identity);
        
        gameover_totaldistance_text.GetComponent<GUIText>().text = Language.Get("DISTANCE") + " : ";
        gameover_totalovertakes_text.GetComponent<GUIText>().text = Language.Get("CLOSE_OVERTAKES") + " : ";
        gameover_oppositedirectiontime_text.GetComponent<GUIText>().text = Language.Get("OPPOSITE_TIME") + " : ";
        gameover_highspeedtime_text.GetComponent<GUIText>().text = Language.Get("TOPSPEED_TIME") + " : ";
        
        gameover_score_back.gameObject.GetComponent<GUITexture>().enabled = true;

        // Each of these reads live values from a tagged gameplay object; if the tag or component
        // is absent, the member access on null throws.
        setTotalScore();
        setDistance();
        setOvertakes();
        setOppositeDirectionTime();
        setHighSpeedTime();
        setBonusCash();

        // Must be read before the coroutine starts, because the coroutine adds to this value
        // synchronously up to its first yield.
        totalcoins = PlayerPrefs.GetInt("TotalCoins", 0);
        
        
        
        StartCoroutine(addCoinsToTotalCoins(highScorePrefName));
        
        // Runs after setBonusCash and setDoubleCashMultiplier, because the layout depends on
        // bonuscash and doubleCashMutiplier.
        setQuitAndRestartPosition();
    }
    
    public virtual void setQuitAndRestartPosition() 
    {
            // Integer division: on a 1200×900 screen buttons are 200×75 px, the same sizes OnGUI
            // uses for its hit areas.
            var button_width = Screen.width / 6;
            var button_height = Screen.height / 12;

    
            quit_text.GetComponent<GUIText>().fontSize = (int) (Screen.width * 0.0225f);
            restart_text.GetComponent<GUIText>().fontSize = (int) (Screen.width * 0.0225f);
    
            quit_text.GetComponent<GUIText>().text = Language.Get("QUIT");
            restart_text.GetComponent<GUIText>().text = Language.Get("RESTART");
    
            quit_back.GetComponent<GUITexture>().pixelInset = new Rect(0 , 0, button_width, 1.1f * button_height);
            restart_back.GetComponent<GUITexture>().pixelInset = new Rect(0 , 0, button_width, 1.1f * button_height);
    
            // With a bonus only the quit button is used, so it moves to a fixed x and the restart
            // visuals are hidden; this matches OnGUI, which draws retry only when bonuscash is 0.
            if(bonuscash > 0)
            {
                var x_pos = -65.58334f;
    
                var pos = quit_back.transform.localPosition;
                pos.x = x_pos;
                quit_back.transform.localPosition = pos;
    
                var x_pos2 = -65.50001f;
                var pos2 = quit_text.transform.localPosition;
                pos2.x = x_pos2;
                quit_text.transform.localPosition = pos2;
    
                restart_text.gameObject.SetActive(false);
                restart_back.gameObject.SetActive(false);
            }
    
            // The double-cash offer appears only while the purchase has not been made (multiplier
            // 1); its background is 0.8 of a button tall, like its OnGUI hit area.
            if(doubleCashMutiplier == 1)
            {
                doublecash_text.GetComponent<GUIText>().fontSize = (int) (Screen.width * 0.015f);
                doublecash_text.GetComponent<GUIText>().text = getDoubleCashText();
    
                doublecash_back.GetComponent<GUITexture>().pixelInset = new Rect(0 , 0, button_width, 0.8f * button_height);
            }
                
            else
            {
                doublecash_GO.gameObject.SetActive(false);
            }
    }
    
    public virtual string getDoubleCashText() 
    {
        var text = Language.Get("DOUBLE_CASH");
        // Each space becomes a line break, so the label stacks one word per line.
        text = text.Replace(" ", "\n");
        return text;
    }
    
    public virtual void setDoubleCashMultiplier() 
    {
            // Any stored value other than the exact string false counts as purchased.
            if (PlayerPrefs.GetString("DoubleCash", "false") == "false")
            {
                doubleCashMutiplier = 1;
            }
                
            else
            {
                doubleCashMutiplier = 2;
            }
    }
    
    public virtual void setGameModeCashMultiplier() 
    {    
            
            // Example: Rain gives 0.5, so the distance rate is 100 + 100 × 0.5 = 150 and the other
            // rates are 10 + 10 × 0.5 = 15.
            if(PlayerPrefs.GetString("Atmosphere", "Day")== "Desert")
            {
                 gameModeCashMutiplier = 0.25f;
            }      
                
            else if(PlayerPrefs.GetString("Atmosphere", "Day")== "Rain")
            {
                 gameModeCashMutiplier = 0.5f;
            }
                
            else if(PlayerPrefs.GetString("Atmosphere", "Day")== "Snow")
           {
                 gameModeCashMutiplier = 0.75f;
           }
                
            else if(PlayerPrefs.GetString("Atmosphere", "Day")== "Night")
            {
                 gameModeCashMutiplier = 1;
            }
    }
    
    public virtual IEnumerator addCoinsToTotalCoins(string highScorePrefName) 
    {
        
        
            // Example: 750 + 170 + 45 + 30 = 995 cash; with bonuscash 20 and 5000 saved coins,
            // totalcoins becomes 6015, with the float sum truncated to int.
            var totalcashingame = distance_coinscount + overtakes_coinscount + oppositeDistanceTime_coinscount + highspeedTime_coinscount;
            totalcoins = (int) (totalcoins + (totalcashingame + bonuscash));
            
            gameover_totalgamecoins.GetComponent<GUIText>().text = totalcoins+" ";
            // Rewrites the score label with the plain total; the high-score branch below may
            // replace it again.
            updateTotalScore();
            {
                string totalcashtext;
                if(bonuscash > 0)
                {
                    var cash_tot = (int) (totalcashingame + bonuscash);
                    // Bonus runs also record the scaled bonus in PlayerPrefs and show a breakdown
                    // such as (995 + 20) under the total.
                    checkAndUpdateBonusCashPref();
                    totalcashtext = Language.Get("TOTAL") + "\n" + cash_tot;
    
                    gameover_bonussubtext.GetComponent<GUIText>().text = "(" + totalcashingame + " + " + bonuscash + ")";
                }
                else
                {
                    totalcashtext = Language.Get("TOTAL") + "\n" + totalcashingame;
                }
    
                gameover_totalcashingame.GetComponent<GUIText>().text = totalcashtext;
            }
            
            
            // Stored under the name passed in and updated only on a strictly higher score, so a
            // tie shows no NEW_HIGHSCORE line.
            var highScore = PlayerPrefs.GetInt(highScorePrefName, 0);
            if (highScore < totalscore)
            {
                highScore = totalscore;
                gameover_totalscore.GetComponent<GUIText>().text = Language.Get("TOTAL_SCORE") + "\n" + totalscore + "\n" +Language.Get("NEW_HIGHSCORE");
                PlayerPrefs.SetInt(highScorePrefName, highScore);
            }
            
            // The run's score is stored under the name with _CurrentGame appended, whether or not
            // it set a record.
            PlayerPrefs.SetInt(highScorePrefName+"_CurrentGame", totalscore);
            
            // The half-second wait delays the buttons; the coin total is saved after it, in the
            // same step that sets gameover.
            yield return new WaitForSeconds(0.5f);
            gameover = true;
            
            PlayerPrefs.SetInt("TotalCoins", totalcoins);
    }
    
    public virtual void checkAndUpdateBonusCashPref() 
    {
        // Stores bonuscash times one million; DailyBonus_HighCash is raised only when the new
        // value is larger, while the _CurrentGame key is overwritten every time.
        var bonuscashHigh = bonuscash* 1000000;
            if(PlayerPrefs.GetInt("DailyBonus_HighCash", 0) < bonuscashHigh) 
            {
                PlayerPrefs.SetInt("DailyBonus_HighCash", bonuscashHigh);
            }
                PlayerPrefs.SetInt("DailyBonus_HighCash_CurrentGame", bonuscashHigh);
    }

    public virtual void setTotalScore()
    {
        var scoreboardObject = GameObject.FindGameObjectWithTag("ScoreBoard");
            var Mainscoreboardscript = (MainScoreBoard_MyScript) scoreboardObject.GetComponent("MainScoreBoard_MyScript");
        // Mathf.Round on the float score, e.g. 1234.5 gives 1234 because halves round to even.
        totalscore = (int) Mathf.Round(Mainscoreboardscript.score);
        updateTotalScore();
    }
    
    public virtual void updateTotalScore() 
    {
        gameover_totalscore.GetComponent<GUIText>().text = Language.Get("TOTAL_SCORE") + "\n" + totalscore;
    }
    

    
    public virtual void setDistance() 
    {
        // Rate = (100 + 100 × multiplier) × double cash, truncated to int; e.g. Night with double
        // cash gives 400, and distance 2.5 earns round(2.5 × 400) = 1000 coins.
        var distance_var = 100 + 100 * gameModeCashMutiplier;
            var carObject = GameObject.FindGameObjectWithTag("Car");
            var CarControlscript = (CarControl_MyScript) carObject.GetComponent("CarControl_MyScript");
        distance = CarControlscript.distance.ToString("F2");
        
        var distanceMutiplied= (int) (distance_var * doubleCashMutiplier);
        distance_coinscount = Mathf.RoundToInt(CarControlscript.distance * distanceMutiplied);
        gameover_totaldistance.GetComponent<GUIText>().text = distance+" × "+distanceMutiplied;
        gameover_totaldistance_cash.GetComponent<GUIText>().text = " "+distance_coinscount;
    }
    
    public virtual void setOvertakes() 
    {
        // Same pattern with a base of 10, but the count is whole so no rounding: Snow gives 17.5,
        // truncated to 17, and 10 overtakes earn 170.
        var overtakescore_var = 10 + 10 * gameModeCashMutiplier;
        
            var overtaketriggerLeftObject = GameObject.FindGameObjectWithTag("OvertakeDetectLeft");
            var overtaketriggerRightObject = GameObject.FindGameObjectWithTag("OvertakeDetectRight");
            var AddOvertakeScore_Leftscript = (AddOvertakeScore_Left) overtaketriggerLeftObject.GetComponent("AddOvertakeScore_Left");
            var AddOvertakeScore_Rightscript = (AddOvertakeScore_Right) overtaketriggerRightObject.GetComponent("AddOvertakeScore_Right");
            
            var overtakesCount_Left = AddOvertakeScore_Leftscript.overtakesCount;
            var overtakesCount_Right = AddOvertakeScore_Rightscript.overtakesCount;
            
            var overtakeScoreMutiplied = (int) (overtakescore_var * doubleCashMutiplier);
            
            // Overtakes are counted by two separate trigger scripts, one per side, and summed.
            overtakes = overtakesCount_Left + overtakesCount_Right;
            
            overtakes_coinscount = overtakes * overtakeScoreMutiplied;
        gameover_totalovertakes.GetComponent<GUIText>().text = overtakes+" × "+overtakeScoreMutiplied;
        gameover_totalovertakes_cash.GetComponent<GUIText>().text = " "+overtakes_coinscount;
    }
    
    public virtual void setOppositeDirectionTime() 
    {
        // Opposite-lane seconds × rate (10 + 10 × multiplier, times double cash, truncated),
        // rounded to the nearest coin.
        var oppositedirectiontime_var = 10 + 10 * gameModeCashMutiplier;
    
            var carObject = GameObject.FindGameObjectWithTag("Car");
            var CarControlscript = (CarControl_MyScript) carObject.GetComponent("CarControl_MyScript");
        var oppositeScoreMutiplied = (int) (oppositedirectiontime_var * doubleCashMutiplier);
        oppositeDistanceTime = CarControlscript.oppositeDistanceTime.ToString("F2");
        oppositeDistanceTime_coinscount = Mathf.RoundToInt(CarControlscript.oppositeDistanceTime * oppositeScoreMutiplied);
        gameover_oppositedirectiontime.GetComponent<GUIText>().text = oppositeDistanceTime +" × "+oppositeScoreMutiplied;
        gameover_oppositedirectiontime_cash.GetComponent<GUIText>().text = " "+oppositeDistanceTime_coinscount;
    }
    
    public virtual void setHighSpeedTime() 
    {
    
        // Same calculation as opposite-lane time but using the car's highSpeedTime.
        var highspeedtime_var = 10 + 10 * gameModeCashMutiplier;
            var carObject = GameObject.FindGameObjectWithTag("Car");
            var CarControlscript = (CarControl_MyScript) carObject.GetComponent("CarControl_MyScript");
        var topSpeedScoreMutiplied = (int) (highspeedtime_var * doubleCashMutiplier);
        highspeedTime = CarControlscript.highSpeedTime.ToString("F2");
        highspeedTime_coinscount = Mathf.RoundToInt(CarControlscript.highSpeedTime * topSpeedScoreMutiplied);
        gameover_highspeedtime.GetComponent<GUIText>().text = highspeedTime+" × "+topSpeedScoreMutiplied;
        gameover_highspeedtime_cash.GetComponent<GUIText>().text = " "+highspeedTime_coinscount;
    }
    
    public virtual void setBonusCash() 
    {    
            var carObject = GameObject.FindGameObjectWithTag("Car");
            var CarControlscript = (CarControl_MyScript) carObject.GetComponent("CarControl_MyScript");
        // The car's float bonus is rounded; a result of 0 switches the layout and OnGUI to the
        // two-button form.
        bonuscash = Mathf.RoundToInt(CarControlscript.bonusCash);
    }
    
    public virtual void menuButtonClicked() 
    {
        checkAndCreateMenuMusic();
        // The target scene name is left in the LoadLevel preference before the Loading scene is
        // opened.
        PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
        Application.LoadLevel("Loading");
    }
    
    public virtual void checkAndCreateMenuMusic() 
    {
        // Menu music is spawned only when music is enabled and no MenuMusic-tagged object exists,
        // so it is not duplicated.
        if(PlayerPrefs.GetInt("GameMusic", 1)== 1) 
        {
            GameObject[] musicObj = GameObject.FindGameObjectsWithTag("MenuMusic");
            if(musicObj.Length < 1)
                Instantiate(menu_music, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }
    
    public virtual void buyCashClicked() 
    {
        
        // Chooses the billing scene by platform and store; if no branch matches, LoadLevel keeps
        // its previous value.
        if(Application.platform== RuntimePlatform.Android && androidMode == "Amazon")
            PlayerPrefs.SetString("LoadLevel", "AmazonBilling");
        else if(Application.platform== RuntimePlatform.Android && androidMode == "Google")
            PlayerPrefs.SetString("LoadLevel", "BillingImplementationExample");
        else if(Application.platform== RuntimePlatform.IPhonePlayer)
            PlayerPrefs.SetString("LoadLevel", "BillingExample_IOS");
        
        
        Application.LoadLevel("Loading");
        
        
    }
    
    public virtual void OnGUI() 
    {
        if (gameover)
            {
                // A clear background and an empty texture make these buttons invisible hit areas
                // over the GUIText and GUITexture visuals.
                GUI.backgroundColor = Color.clear;
                // The button row sits at three quarters of screen height in GUI coordinates, which
                // start at the top-left.
                var yPos = (Screen.height-Screen.height/4);
                var button_width = Screen.width / 6;
                var button_height = Screen.height / 12;
    
                var xpos = Screen.width / 2 - button_width / 2;
    
                {
                    if(bonuscash == 0)
                    {
                        // Without a bonus the menu button moves left of centre and retry is added
                        // to its right: on a 1200 px width, bw = 200, menu at x 350 and retry at x
                        // 650.
                        xpos = Screen.width / 2 - button_width - button_width/4;
                        var retry_button_xpos = Screen.width / 2 + button_width/4;
                        if(GUI.Button (new Rect (retry_button_xpos,yPos, button_width, button_height), empty_texture))
                        {
                            PlayerPrefs.SetString("LoadLevel", "PlayGame");
                            Application.LoadLevel("Loading");
                        }
                    }
                    
                    // With a bonus, xpos keeps its centred value w/2 - bw/2, which is 500 on a
                    // 1200 px width.
                    if(GUI.Button (new Rect (xpos,yPos, button_width, button_height), empty_texture))
                    {
                        menuButtonClicked();
                    }
                    if(doubleCashMutiplier == 1)
                    {
                        // Double-cash hit area: 6 % of screen height above the row, and 20 % of
                        // screen width to the right of the retry x.
                        var buycash_button_ypos = (yPos - Screen.height*0.06f);
                        var buycash_button_xpos = (Screen.width / 2 + button_width/4) + Screen.width*0.2f;
                        if(GUI.Button(new Rect(buycash_button_xpos,buycash_button_ypos, button_width, 0.8f * button_height), empty_texture))
                        {
                            buyCashClicked();
                        }
                    }
                }
            }
    }


    public void Main()
    {
    }
    
}
