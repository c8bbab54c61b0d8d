/*
 * Sets up the endless-mode selection screen in Start. It scales the title and two row labels to
 * the screen width, fills them with localized text and the two stored high scores for the current
 * GameMode, then stretches the row texture across the screen.
 */
using UnityEngine;

public class SetFontAndSizeEndlessMode : MonoBehaviour {

	public GameObject title;
	public GameObject endless_one_text;
	public GameObject endless_two_text;

	public GameObject row_texture;


	// Use this for initialization
	public virtual void Start () {
		
		// At 1280 px wide the title is 51 px and the rows are 28 px after truncation.
		float titleSize = Screen.width * 0.04f;
		float row_Size = 0.0225f * Screen.width;
		
		title.GetComponent<GUIText>().fontSize = (int)titleSize;
		endless_one_text.GetComponent<GUIText>().fontSize = (int)row_Size;
		endless_two_text.GetComponent<GUIText>().fontSize = (int)row_Size;
		
		title.GetComponent<GUIText>().text = Language.Get("SELECT_MODE");
	
		string mode = PlayerPrefs.GetString("GameMode", "Endless");
		
		// Keys are built from GameMode, for example Endless_1_Day_Highscore; a missing key shows
		// 0.
		endless_one_text.GetComponent<GUIText>().text = Language.Get("HIGHSCORE")+"\n"+PlayerPrefs.GetInt(mode+"_1_Day_Highscore", 0);
		endless_two_text.GetComponent<GUIText>().text = Language.Get("HIGHSCORE")+"\n"+PlayerPrefs.GetInt(mode+"_2_Day_Highscore", 0);
		
		setModeBackground();
	}

	/// <summary>
	/// Uppercases the first character and keeps the rest, so race becomes Race. An empty string
	/// throws at str[0].
	/// </summary>
	public virtual string getStringInFormat(string str)
	{
		string mode = "" + str[0];
		mode = mode.ToUpper();
		mode = mode + str.Substring(1, str.Length-1);

		return mode;
	}


	public virtual void setModeBackground()
	{
		// Uses integer division, so at 1281 px wide this is -640.
		int row_startX = -Screen.width/2;
		
		// pixelInset returns a Rect copy, so each step builds a whole new Rect, keeping the fields
		// already set and changing one. The end result at 1280x720 is x -640, y -100.8, width
		// 1280, height 86.4.
		row_texture.GetComponent<GUITexture>().pixelInset = new Rect(row_startX, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.y, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.width, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.height);
		
		float row_startY = -Screen.height*0.14f;

		row_texture.GetComponent<GUITexture>().pixelInset = new Rect(row_texture.GetComponent<GUITexture>().pixelInset.x, 
		                                                             row_startY, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.width, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.height);
		
		int row_Width = Screen.width;
		
		row_texture.GetComponent<GUITexture>().pixelInset = new Rect(row_texture.GetComponent<GUITexture>().pixelInset.x, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.y, 
		                                                             row_Width, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.height);
		
		float row_Height = Screen.height*0.12f;
		
		row_texture.GetComponent<GUITexture>().pixelInset = new Rect(row_texture.GetComponent<GUITexture>().pixelInset.x, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.y, 
		                                                             row_texture.GetComponent<GUITexture>().pixelInset.width, 
		                                                             row_Height);
	}

}
