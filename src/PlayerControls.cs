/*
 * Draws two half-width IMGUI buttons along the bottom 100 pixels of the screen that step the car 2
 * units left or right in x.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerControls : MonoBehaviour
{
	public GameObject car;

	public Texture leftTurn_Img;

	public Texture rightTurn_Img;

	public Rect leftTurn_Rect;

	public Rect rightTurn_Rect;

	public virtual void Start()
	{
		// On an 800-pixel-high screen, top is 700 and the button height is 100.
		int top = Screen.height - Screen.height / 8;
		int buttonHeight = Screen.height / 8;
		int buttonWidth = Screen.width / 2;
		leftTurn_Rect = new Rect(0f, top, buttonWidth, buttonHeight);
		rightTurn_Rect = new Rect(0f, top, buttonWidth, buttonHeight);
	}

	public virtual void OnGUI()
	{
		// GUI.Button returns true only in the frame the click is released, so each tap moves the
		// car once.
		if (GUI.Button(new Rect(0f, Screen.height - 100, Screen.width / 2, 100f), "Left"))
		{
			Vector3 position = car.transform.position;
			position.x = car.transform.position.x - 2f;
			car.transform.position = position;
		}
		if (GUI.Button(new Rect(Screen.width / 2, Screen.height - 100, Screen.width / 2, 100f), "Right"))
		{
			Vector3 position = car.transform.position;
			position.x = car.transform.position.x + 2f;
			car.transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
