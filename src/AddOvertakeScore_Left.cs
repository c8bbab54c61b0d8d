/*
 * Awards overtake score when traffic leaves this trigger on one side of the player's car, outside
 * challenge mode. OnTriggerExit scores only when the car is faster than 100 and the leaving object
 * is tagged Traffic. It then adds score through the scoreboard, shows a pop-up at that traffic
 * car's position and, if a pop-up from the paired right-side detector is still active, shows a
 * combo there. Each side has two pop-up objects picked in turn through point_num, and this script
 * advances the right script's point_num when it shows a combo.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("Assests/Scripts/AddScore_MyScript")]
public class AddOvertakeScore_Left : MonoBehaviour {
	public MainScoreBoard_MyScript mainScoreBoard_Script;
    public CarControl_MyScript carControlScript;
	public GameObject rightOvertakeDetect;
	public AddOvertakeScore_Right rightOvertakeDetect_Script;
	/// <summary>
	/// Counts scored overtakes only; exits that fail the speed or tag checks are not counted.
	/// </summary>
	public int overtakesCount;
	public float SHOW_OVERTAKEPOINT_DURATION = 0.75f;
    public bool overtaking;
	public GameObject overtake_point;
	public bool challengeMode;
	public GameObject overtakePointLeft_GO1;
	public GameObject overtakePointLeft_GO2;
	public ShowOrHideOvertakePoint_MyScript showOrHidePointScript1;
	public ShowOrHideOvertakePoint_MyScript showOrHidePointScript2;
	public GameObject overtakePointRight_GO1;
	public GameObject overtakePointRight_GO2;
	public GameObject overtake_RightGO;
	private ShowOrHideOvertakePoint_MyScript showOrHidePointScript3;
	private ShowOrHideOvertakePoint_MyScript showOrHidePointScript4;
	private AddOvertakeScore_Right overtake_rightscript;
	/// <summary>
	/// Position of the last traffic collider that left the trigger, written just before
	/// showOverTakePoint reads it.
	/// </summary>
	private Vector3 overtakePoint_Position = Vector3.zero;
	/// <summary>
	/// Which left pop-up (1 or 2) is used next. It alternates so a new overtake can show while the
	/// previous pop-up is still up, and the right-side script also changes it when it shows a combo
	/// here.
	/// </summary>
	public int point_num = 1;
	
	public virtual void Start() {
		// An unset GameMode reads as "Endless"; only the exact string "Challenge" turns scoring
		// off, and in that case nothing below is looked up.
		if (PlayerPrefs.GetString("GameMode","Endless") == "Challenge") {
			challengeMode = true;
		} else {
			challengeMode = false;
		}
		if (!challengeMode) {
			findScoreboardObj();
			// Detached from their parent so the pop-ups no longer follow this object's transform
			// once placed.
			overtakePointLeft_GO1.transform.parent = null;
			overtakePointLeft_GO2.transform.parent = null;
			rightOvertakeDetect_Script = (AddOvertakeScore_Right)rightOvertakeDetect.GetComponent("AddOvertakeScore_Right");
			showOrHidePointScript1 = (ShowOrHideOvertakePoint_MyScript)overtakePointLeft_GO1.GetComponent("ShowOrHideOvertakePoint_MyScript");
			showOrHidePointScript2 = (ShowOrHideOvertakePoint_MyScript)overtakePointLeft_GO2.GetComponent("ShowOrHideOvertakePoint_MyScript");
			showOrHidePointScript3 = (ShowOrHideOvertakePoint_MyScript)overtakePointRight_GO1.GetComponent("ShowOrHideOvertakePoint_MyScript");
			showOrHidePointScript4 = (ShowOrHideOvertakePoint_MyScript)overtakePointRight_GO2.GetComponent("ShowOrHideOvertakePoint_MyScript");
			overtake_rightscript = (AddOvertakeScore_Right)overtake_RightGO.GetComponent("AddOvertakeScore_Right");
			findPlayerCarScript();
			showOrHidePointScript1.showOvertakePoint(Vector3.zero);
			showOrHidePointScript2.showOvertakePoint(Vector3.zero);
		}
	}
	public virtual void findScoreboardObj () {
		GameObject scoreboard = GameObject.FindGameObjectWithTag("ScoreBoard");
		if (scoreboard != null) {
			mainScoreBoard_Script = (MainScoreBoard_MyScript)scoreboard.GetComponent("MainScoreBoard_MyScript");
		}
	}
	public virtual void findPlayerCarScript () {
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		if (car != null) {
			carControlScript = (CarControl_MyScript)car.GetComponent("CarControl_MyScript");
		}
	}
	public virtual void showOverTakePoint () {
		if (point_num == 1) {
			overtakePointLeft_GO1.SetActive(true);
			showOrHidePointScript1.showOvertakePoint(overtakePoint_Position);
			point_num = 2;
		} else if (point_num == 2) {
			overtakePointLeft_GO2.SetActive(true);
			showOrHidePointScript2.showOvertakePoint(overtakePoint_Position);
			point_num = 1;
		}
	}
	public virtual void showComboPoint () {
		// A combo needs a right-side pop-up that is still active, meaning a right overtake is
		// still being shown.
		if (overtakePointRight_GO1.activeInHierarchy || overtakePointRight_GO2.activeInHierarchy) {
			if (overtake_rightscript.point_num == 1) {
				overtakePointRight_GO1.SetActive(true);
				showOrHidePointScript3.showComboPoint();
				overtake_rightscript.point_num = 2;
			} else if (overtake_rightscript.point_num == 2) {
				overtakePointRight_GO2.SetActive(true);
				showOrHidePointScript4.showComboPoint();
				overtake_rightscript.point_num = 1;
			}
			mainScoreBoard_Script.AddComboScore();
		}
	}
	public virtual void OnTriggerExit(Collider collider) {
		if (!challengeMode) {
			// If the car script is missing, this exit only looks it up and is not scored.
			if (carControlScript == null) {
				findPlayerCarScript();
			} else if (carControlScript.currentSpeed > 100) {
				if (collider.gameObject.tag == "Traffic") {
					if (mainScoreBoard_Script == null) {
						findScoreboardObj();
					}
					// Stored first because showOverTakePoint places the pop-up at this position;
					// the combo check comes after the normal score.
					overtakePoint_Position = collider.transform.position;
					mainScoreBoard_Script.AddOvertakeScore();
					showOverTakePoint();
					showComboPoint();
					overtakesCount++;
				}
			}
		}
	}
}
