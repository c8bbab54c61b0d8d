/*
 * Builds a result key from stored game settings and the high score, then spawns and fills the
 * game-over scoreboard. It asks the player car to set up its share camera and removes itself after
 * two seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowGameOverObject : MonoBehaviour {
	public  GameObject gameover_GO;
	public virtual     void Start (){
		// The key format is mode_directions_atmosphere_highscore, for example
		// Endless_<directions>_Day_<highscore>, with Endless and Day as defaults.
		string userData                                                                                                           = PlayerPrefs.GetString("GameMode", "Endless")                    +"_"+
			PlayerPrefs.GetInt("DriveDirections",CarControl_MyScript.twoway_traffic)  +"_"+
				PlayerPrefs.GetString("Atmosphere", "Day")                          +"_"+
				CarControl_MyScript.highscore                                               ;
		
		// The copy is placed at a fixed world position and activated explicitly before its
		// GameOver_ScoreBoard component is used.
		GameObject gameOver_Obj                                                                                 = (GameObject)Instantiate(gameover_GO, new Vector3( 66,0.4761617f,8.419454f), Quaternion.identity);
		gameOver_Obj.SetActive(true);
		GameOver_ScoreBoard showgameover                                                                        = (GameOver_ScoreBoard)gameOver_Obj.GetComponent("GameOver_ScoreBoard");
		showgameover.GetAndShowResult(userData);
		GameObject player                                                                                                            = GameObject.FindGameObjectWithTag("Player");
		PlayerCar_MyScript playerscript                                                                         = (PlayerCar_MyScript)player.GetComponent("PlayerCar_MyScript");
		playerscript.createCameraAndShareGameObject();
		Destroy(this.gameObject,2.0f);
	}
	public virtual    void Main (){}
}
