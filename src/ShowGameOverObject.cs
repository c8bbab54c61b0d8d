using UnityEngine;
using System;

[Serializable]
public class ShowGameOverObject : MonoBehaviour {
	public  GameObject gameover_GO;
	public virtual     void Start (){
		// The key joins mode, traffic direction, atmosphere and high score with underscores, for
		// example Endless_1_Day_5000.
		string userData                                                                                                           = PlayerPrefs.GetString("GameMode", "Endless")                    +"_"+
			PlayerPrefs.GetInt("DriveDirections",CarControl_MyScript.twoway_traffic)  +"_"+
				PlayerPrefs.GetString("Atmosphere", "Day")                          +"_"+
				CarControl_MyScript.highscore                                               ;
		GameObject meshCar ;
		
		// The results object is cloned at a fixed world position and enabled before its scoreboard
		// is read.
		meshCar                                                                                                 = (GameObject)Instantiate(gameover_GO, new Vector3( 66,0.4761617f,8.419454f), Quaternion.identity);
		meshCar.SetActive(true);
		GameOver_ScoreBoard showgameover = null;
		showgameover                                                                                            = (GameOver_ScoreBoard)meshCar.GetComponent("GameOver_ScoreBoard");
		showgameover.GetAndShowResult(userData);
		GameObject player                                                                                                            = GameObject.FindGameObjectWithTag("Player");
		PlayerCar_MyScript playerscript = null;
		playerscript                                                                                            = (PlayerCar_MyScript)player.GetComponent("PlayerCar_MyScript");
		playerscript.createCameraAndShareGameObject();
		// This object removes itself 2 seconds after showing the results.
		Destroy(this.gameObject,2.0f);
	}
	public virtual    void Main (){}
}
