using UnityEngine;

/// <summary>
/// The run's clock, on the timetrial_text GUIText of TimeTrail, Challenge and PoliceChase. It
/// counts down whole seconds from timeCount (100 in every mode: the "100_SECONDS" of the mode
/// select; nothing in the code gives Challenge or PoliceChase another limit). It only runs after
/// the 3-2-1-GO countdown, and not while the game is paused or the run is over. At zero it sets
/// CarControl_MyScript.timeTrailEnded once, and CarControl's FixedUpdate then ends the run.
/// </summary>
[System.Serializable]
public class Time_CountDown_MyScript : MonoBehaviour
{
	public float timeCount = 100;
	public bool timeEnded;
	public PlayerCar_MyScript playerCar_Script;

	public virtual void Start()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		playerCar_Script = (PlayerCar_MyScript)player.GetComponent("PlayerCar_MyScript");
		showTimeCount();
	}

	public virtual void Update()
	{
		CarControl_MyScript carControl = CarControl_MyScript.carControl_Instance;
		if (timeEnded || carControl == null || carControl.death || !playerCar_Script.gameStarted || playerCar_Script.gamePaused)
		{
			return;
		}
		timeCount = timeCount - Time.deltaTime;
		checkTimeEnded();
		showTimeCount();
	}

	/// <summary>
	/// Adds seconds, e.g. 10 for each thief captured (PlayerCar_MyScript.updatePoliceKilledCount).
	/// </summary>
	public virtual void increseTimeCount(int seconds)
	{
		timeCount = timeCount + seconds;
		showTimeCount();
	}

	/// <summary>
	/// Takes seconds off, e.g. 5 for a crash in Challenge or PoliceChase; it can end the run.
	/// </summary>
	public virtual void decreaseTimeCount(int seconds)
	{
		timeCount = timeCount - seconds;
		checkTimeEnded();
		showTimeCount();
	}

	public virtual void checkTimeEnded()
	{
		if (timeCount <= 0)
		{
			timeCount = 0;
			if (!timeEnded && CarControl_MyScript.carControl_Instance != null)
			{
				timeEnded = true;
				CarControl_MyScript.carControl_Instance.timeTrailEnded = true;
			}
		}
	}

	public virtual void showTimeCount()
	{
		// Seconds left, rounded up, so the text reads 0 only when the time is up.
		GetComponent<GUIText>().text = string.Empty + (int)System.Math.Ceiling(timeCount);
	}
}
