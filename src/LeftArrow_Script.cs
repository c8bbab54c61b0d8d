/*
 * Places a steering arrow texture and sizes it from the screen height. Each physics step it writes
 * the car singleton's turnDirection from the current touches: Left or Right for a stationary touch
 * inside a zone, otherwise Straight. The zone bounds are set in Start, so Start must run before
 * FixedUpdate reads them.
 */
using UnityEngine;


[System.Serializable]
public class LeftArrow_Script : MonoBehaviour {

	public float left_topleft_x;
	public float left_topleft_y;

	public float left_topright_x;
	public float left_bottomleft_y;

	public float right_topleft_x;
	public float right_topleft_y;
	
	public float right_topright_x;
	public float right_bottomleft_y;

	public float btnsize;

	void Start () {
		// Screen.height/7 is integer division; 720 gives 102. The left zone then spans x 51 to 153
		// and the right zone x 153 to 255, both with y from 51 to 306.
		btnsize = Screen.height/7;
		left_topleft_x=(btnsize/2);
		left_topleft_y=(btnsize/2);
		left_topright_x=(btnsize+btnsize/2);
		left_bottomleft_y=(3*btnsize);

		right_topleft_x=(btnsize+btnsize/2);
		right_topleft_y=(btnsize/2);
		right_topright_x=(2*btnsize+btnsize/2);
		right_bottomleft_y=(3*btnsize);

		// The inset is two button sizes wide by one tall. It is offset back by half the screen
		// from the object's position.
		Rect rect=new Rect(-(Screen.width/2)+(btnsize/2), -(Screen.height/2)+(btnsize/4), (2*btnsize), (btnsize));
		GetComponent<GUITexture>().pixelInset = rect;

		Debug.Log("left_topleft_x="+left_topleft_x);
		Debug.Log("left_topleft_y="+left_topleft_y);
		Debug.Log("left_topright_x="+left_topright_x);
		Debug.Log("left_bottomleft_y="+left_bottomleft_y);

		Debug.Log("right_topleft_x="+right_topleft_x);
		Debug.Log("right_topleft_y="+right_topleft_y);
		Debug.Log("right_topright_x="+right_topright_x);
		Debug.Log("right_bottomleft_y="+right_bottomleft_y);

		// These values are computed only for the debug log.
		int x1 = (int)((-Screen.width/2)+(btnsize/2));
		int y1 = (int)((-Screen.height/2)+(btnsize/4));
		Debug.Log("x1="+x1);
		Debug.Log("right_bottomleft_y="+y1);


		Debug.Log("btnsize="+btnsize);
		Debug.Log("h="+Screen.height);
		Debug.Log("w="+Screen.width);
	}
	
	public virtual void FixedUpdate () {
		// Once death is set, the texture is disabled and touches are no longer read, so
		// turnDirection keeps its last value.
		if(CarControl_MyScript.carControl_Instance.death)
			GetComponent<GUITexture>().enabled=false;
		else
			checkTouches();
	}

	public virtual void setTurnStrainght() {
		CarControl_MyScript.carControl_Instance.turnDirection="Straight";
	}
	
	public virtual void checkAndTurnLeft(){
		CarControl_MyScript.carControl_Instance.turnDirection="Left";
	}
	
	public virtual void checkAndTurnRight(){
		CarControl_MyScript.carControl_Instance.turnDirection="Right";
	}

	public virtual void checkTouches() {
		if(Input.touches.Length>0){
			// Each touch overwrites turnDirection in turn until one held on an arrow turns the
			// car, which ends the check.
			for(int count=0; count<Input.touchCount; count++){
				if(GetComponent<GUITexture>().HitTest(Input.GetTouch(count).position)){
					

					// A touch on the arrow in the Began or Moved phase changes nothing here, so
					// whatever an earlier touch in this pass wrote stays.
					if(Input.GetTouch(count).phase==TouchPhase.Stationary){
						// The zone is picked from the touch that passed the hit test.
						Touch lasttouch =Input.GetTouch(count);
						
						// The bounds are strict. A touch exactly at x equal to one and a half
						// button sizes, the shared edge, matches neither zone and sets Straight.
						if(lasttouch.position.x>left_topleft_x && lasttouch.position.x<left_topright_x && lasttouch.position.y>left_topleft_y && lasttouch.position.y<left_bottomleft_y){
							checkAndTurnLeft();
							break;
						}
						else if(lasttouch.position.x>right_topleft_x && lasttouch.position.x<right_topright_x && lasttouch.position.y>right_topleft_y && lasttouch.position.y<right_bottomleft_y){
							checkAndTurnRight();
							break;
						}
						else{
							setTurnStrainght();
						}
												
					}

					if(Input.GetTouch(count).phase==TouchPhase.Ended){
						setTurnStrainght();
					}

				}
				else{
					setTurnStrainght();
				}
			}

		}
		else{
			// With no touches at all, the car goes straight.
			setTurnStrainght();
		}
	}
}
