/*
 * A touch button that sets the car's turnDirection to "Right" while a touch rests on it, and back
 * to "Straight" otherwise. It leaves "Left" alone so another control's left turn is not undone,
 * and it hides itself once the car dies.
 */
using UnityEngine;

[System.Serializable]
public class RightArrow_Script : MonoBehaviour {
	public CarControl_MyScript car_script;
	public GameObject car;
		
	public virtual void Start () {
		car = GameObject.FindGameObjectWithTag("Car");
		if (car != null) {
			car_script =(CarControl_MyScript) car.GetComponent("CarControl_MyScript");
		}
		// The button side is a tenth of the screen height; for example, 1080 tall gives 108
		// pixels.
		float buttonSize = Screen.height / 10; 
		GetComponent<GUITexture>().pixelInset = new Rect(-(Screen.width/2) + (2 * buttonSize) , -(Screen.height/2) + buttonSize, buttonSize,   buttonSize);
	}
	public virtual void FixedUpdate () {
		// After death the button is hidden and touches are no longer read.
		if (car_script.death) {
			GetComponent<GUITexture>().enabled = false;
		} else {
			checkTouches();
		}
	}
	public virtual void setTurnStrainght () {
		// Only a non-left direction is reset, so releasing this button cannot cancel a left turn.
		if (car_script.turnDirection != "Left") {
			car_script.turnDirection = "Straight";
		} 
	}
	public virtual void checkAndTurnRight () {
		car_script.turnDirection = "Right";
	}
	public virtual void checkTouches () {
		if (Input.touches.Length > 0) {
			int i = 0;
			while (i < Input.touchCount) {
				// A touch outside the button resets the turn; a touch held on the button turns
				// right and ends the check, so later touches do not undo it.
				if  (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) )  {
					// Only a stationary touch turns; a touch that has just begun or is moving on
					// the button changes nothing.
					if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
						checkAndTurnRight();
						break;
					} 
					if (Input.GetTouch(i).phase == TouchPhase.Ended) {
						setTurnStrainght();
					} 
				} else {
					setTurnStrainght();
				}
				i++;
			}
		} else {
			// With no touches at all the turn returns to straight.
			setTurnStrainght();
		}
	}
}
