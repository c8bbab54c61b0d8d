/*
 * Mirror of the left detector for the right side. When a Traffic object leaves this trigger while
 * the car is faster than 100, it adds overtake score and places the next of two right pop-ups at
 * the traffic car's position. If a left pop-up is still active, it also shows a combo on the left
 * pop-up picked by the left script's point_num, advances that number and adds combo score.
 * Challenge mode turns all of this off.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("Assests/Scripts/AddScore_MyScript")]
public class AddOvertakeScore_Right : MonoBehaviour {
	public MainScoreBoard_MyScript mainScoreBoard_Script;
    public CarControl_MyScript carControlScript;
	/// <summary>
	/// Incremented only after a scoring exit.
	/// </summary>
	public int overtakesCount;
	public float SHOW_OVERTAKEPOINT_DURATION = 0.75f;
    public bool overtaking;
	public GameObject overtake_point;
	public bool challengeMode;
	public GameObject overtakePointRight_GO1;
	public GameObject overtakePointRight_GO2;
	public ShowOrHideOvertakePoint_MyScript showOrHidePointScript1;
	public ShowOrHideOvertakePoint_MyScript showOrHidePointScript2;
	public GameObject overtakePointLeft_GO1;
	public GameObject overtakePointLeft_GO2;
	public GameObject overtake_LeftGO;
	private ShowOrHideOvertakePoint_MyScript showOrHidePointScript3;
	private ShowOrHideOvertakePoint_MyScript showOrHidePointScript4;
	private AddOvertakeScore_Left overtake_leftscript;
	private Vector3 overtakePoint_Position = Vector3.zero;
	/// <summary>
	/// Next right pop-up to use, 1 or 2. showOverTakePoint flips it on each overtake, and the left
	/// script flips it when it shows a combo on this side.
	/// </summary>
	public int point_num = 1;
	
	public virtual void Start() {
		// Any GameMode other than "Challenge", including an unset one read as "Endless", enables
		// scoring.
		if (PlayerPrefs.GetString("GameMode","Endless") == "Challenge") {
			challengeMode = true;
		} else {
			challengeMode = false;
		}
		if (!challengeMode) {
			// Unparented so the pop-ups stay in world space instead of moving with this object.
			overtakePointRight_GO1.transform.parent = null;
			overtakePointRight_GO2.transform.parent = null;
			findScoreboardObj();
			findPlayerCarScript();
			showOrHidePointScript1 = (ShowOrHideOvertakePoint_MyScript)overtakePointRight_GO1.GetComponent("ShowOrHideOvertakePoint_MyScript");
			showOrHidePointScript2 = (ShowOrHideOvertakePoint_MyScript)overtakePointRight_GO2.GetComponent("ShowOrHideOvertakePoint_MyScript");
			showOrHidePointScript3 = (ShowOrHideOvertakePoint_MyScript)overtakePointLeft_GO1.GetComponent("ShowOrHideOvertakePoint_MyScript");
			showOrHidePointScript4 = (ShowOrHideOvertakePoint_MyScript)overtakePointLeft_GO2.GetComponent("ShowOrHideOvertakePoint_MyScript");
			overtake_leftscript = (AddOvertakeScore_Left)overtake_LeftGO.GetComponent("AddOvertakeScore_Left");
			// Both pop-ups are primed at the world origin before any overtake happens.
			showOrHidePointScript1.showOvertakePoint(Vector3.zero);
			showOrHidePointScript2.showOvertakePoint(Vector3.zero);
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
			overtakePointRight_GO1.SetActive(true);
			showOrHidePointScript1.showOvertakePoint(overtakePoint_Position);
			point_num = 2;
		} else if (point_num == 2) {
			overtakePointRight_GO2.SetActive(true);
			showOrHidePointScript2.showOvertakePoint(overtakePoint_Position);
			point_num = 1;
		}
	}
	public virtual void showComboPoint () {
		// Only when a left pop-up is still active does an overtake here count as a combo.
		if (overtakePointLeft_GO1.activeInHierarchy || overtakePointLeft_GO2.activeInHierarchy) {
			if (overtake_leftscript.point_num == 1) {
				overtakePointLeft_GO1.SetActive(true);
				showOrHidePointScript3.showComboPoint();
				overtake_leftscript.point_num = 2;
			} else if (overtake_leftscript.point_num == 2) {
				overtakePointLeft_GO2.SetActive(true);
				showOrHidePointScript4.showComboPoint();
				overtake_leftscript.point_num = 1;
			}
			mainScoreBoard_Script.AddComboScore();
		}
	}
	public virtual void findScoreboardObj () {
		GameObject scoreboard = GameObject.FindGameObjectWithTag("ScoreBoard");
		if (scoreboard != null) {
			mainScoreBoard_Script = (MainScoreBoard_MyScript)scoreboard.GetComponent("MainScoreBoard_MyScript");
		}
	}
	public virtual void OnTriggerExit(Collider collider) {
		if (!challengeMode) {
			// The first exit with no car script just finds the car and is not scored.
			if (carControlScript == null) {
				findPlayerCarScript();
			} else if (carControlScript.currentSpeed > 100) {
				if (collider.gameObject.tag == "Traffic") {
					if (mainScoreBoard_Script == null) {
						findScoreboardObj();
					}
					// Set before showOverTakePoint, which reads it to place the pop-up.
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
