/*
 * Shows floating score popups for overtakes and combos. Callers invoke showOvertakePoint or
 * showComboPoint, which place the GUIText in viewport space over a world position, colour it and
 * set showPoint. LateUpdate then drifts the popup upward and fades it until it hides the object.
 * In Challenge, OneOnOne and PoliceChase modes the object destroys itself in Start and looks up
 * none of the references. The car field must be assigned beforehand, since its controller script
 * is read in Start.
 */
using UnityEngine ;
using System ;

[Serializable]
[AddComponentMenu ("Scripts/Destroy Timer Script")]
public class ShowOrHideOvertakePoint_MyScript : MonoBehaviour {
	public     MainScoreBoard_MyScript score_script;
	public     GameObject             car;
	public     Camera                 maincamera;
	private    Color                  overtakePoint_Color;
	private    Color                  comboPoint_Color;
	public     GUIText                tm;
	public     bool                   showPoint;
	public     CarControl_MyScript    car_script;
	private    Vector3                pointPosition = Vector3.zero; 
	private    string                 comboScore;
	private    int                    normalSize;
	private    int                    comboSize;         
	public     virtual     void Start () {
		// Combo popups use a slightly larger font: at 720 high, 23 against 21.
		normalSize                  = (int)(0.03f  *Screen.height);
		comboSize                   = (int)(0.033f  *Screen.height);
		
		maincamera                  = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>() ;
		tm                          = gameObject.GetComponent<GUIText>();
		if(CarControl_MyScript.carControl_Instance.gameMode == "Challenge" || 
		   CarControl_MyScript.carControl_Instance.gameMode == "OneOnOne" || 
		   CarControl_MyScript.carControl_Instance.gameMode == "PoliceChase")
			Destroy(gameObject);
		else{
			// Both colours are built from 0-255 channel values divided by 255 and are fully
			// opaque.
			overtakePoint_Color.r               = 1;
			overtakePoint_Color.g               = 216/255f;
			overtakePoint_Color.b               = 0                     ;
			overtakePoint_Color.a               = 1                     ;
			
			comboPoint_Color.r                  = 105/255f;
			comboPoint_Color.g                  = 182/255f;
			comboPoint_Color.b                  = 68/255f                     ;
			comboPoint_Color.a                  = 1                     ;
			
			GameObject scoreBoard                                       = GameObject.FindGameObjectWithTag("ScoreBoard");
			score_script                        = (MainScoreBoard_MyScript)scoreBoard.GetComponent("MainScoreBoard_MyScript");
			car_script                          = (CarControl_MyScript)car.GetComponent("CarControl_MyScript");
			
		}
	}
	public virtual     void showOvertakePoint (Vector3 overtakePoint_Position){
		
		tm.fontSize                             = normalSize;
		// WorldToViewportPoint gives 0-1 screen fractions, the space a GUIText position uses;
		// adding 0.07 lifts the popup above the overtaken point.
		pointPosition                           = maincamera.WorldToViewportPoint(overtakePoint_Position)  ;
		pointPosition.y                         += 0.07f;
		tm.transform.position                   = pointPosition                                            ;
		// The combo score is captured as a string at call time, so later changes to
		// overtakeComboScore do not alter a popup already showing.
		comboScore                              = "" + score_script.overtakeComboScore;
		tm.color                                = overtakePoint_Color                                      ;
		
		// A gameSound value of 0 mutes this object's AudioSource.
		if(car_script.gameSound == 0 )
			gameObject.GetComponent<AudioSource>().mute = true;
		
		// Alpha is forced back to 1 so a new popup starts opaque even if LateUpdate had faded the
		// previous one.
		Color color                             = tm.color                                                 ;
		color.a = 1                                                     ;
		tm.color                                = color                                                    ;
		showPoint =true;
	}
	public virtual     void showComboPoint (){
		tm.fontSize                             = comboSize                                               ;
		// Combo popups are anchored above the player car rather than at a passed position, and sit
		// higher, at 0.12.
		pointPosition                           = maincamera.WorldToViewportPoint(CarControl_MyScript.carControl_Instance.playerCar_Transform.position)  ;
		pointPosition.y                         += 0.12f                                                   ;
		tm.transform.position                   = pointPosition                                            ;
		// Combo popups always display a fixed 5000.
		comboScore                              = "5000" ;
		tm.color                                = comboPoint_Color                                      ;
		
		if(car_script.gameSound == 0 )
			gameObject.GetComponent<AudioSource>().mute = true;
		
		Color color                             = tm.color                                                 ;
		color.a = 1                                                     ;
		tm.color                                = color                                                    ;
		showPoint =true;
	}
	public virtual    void LateUpdate (){
		if(showPoint)
		{
			// Text, position and alpha are updated on every frame while showPoint is set.
			tm.text                         =  "+" + comboScore                     ;
			Vector3 position                = tm.transform.position                 ;
			position.y                      += 0.002f                               ;
			tm.transform.position           = position                              ;
			Color color                     = tm.color                              ;
			// Alpha drops by 3 per second, so from 1 it reaches the 0.1 cutoff in about 0.3
			// seconds, drifting up 0.002 per frame meanwhile.
			color.a                         = (tm.color.a-  3 * Time.deltaTime)     ;                   
			tm.color                        = color                                 ;
			if(tm.color.a <= 0.1f)
			{
				showPoint = false;
				// Once the object is deactivated, LateUpdate stops running until something
				// activates it again.
				gameObject.SetActive(false);
			}
		}
	}
	public virtual    void Main (){}
}
