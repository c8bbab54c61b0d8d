/*
 * Keeps the running score and shows it on the attached GUIText under the localized "SCORE" label.
 * The add methods raise the score by speed, by overtakes, or by fixed bonuses. Each one looks up
 * the car script if it is missing and does nothing once the car reports death. When the score
 * first passes 100000, the time taken is written to PlayerPrefs.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Assests/Scripts/MainScoreBoard_MyScript")]
public class MainScoreBoard_MyScript : MonoBehaviour
{
	public CarControl_MyScript carControlScript;

	public float score;

	public int overtakeComboScore;

	public MainScoreBoard_MyScript instance;

	private int OVERTAKE_MAXSCORE;

	public GUIText scoretext_GUITEXT;

	public bool fivelack_entered;

	public string SCORE_LOCALE;

	public virtual void Awake()
	{
		scoretext_GUITEXT = GetComponent<GUIText>();
	}

	public virtual void Start()
	{
		SCORE_LOCALE = Language.Get("SCORE");
		fivelack_entered = false;
		overtakeComboScore = 0;
		instance = this;
		findPlayerCarScript();
		score = 0f;
	}

	public virtual void resetOvertakeCombo(int carSpeed)
	{
		// Below 40 the combo is cleared. Otherwise it is cut by one tier: at speed 80 with a combo
		// of 1200, it drops to 600. If no tier matches, the combo stays as it is.
		if (carSpeed < 40)
		{
			overtakeComboScore = 0;
		}
		else if (carSpeed < 60 && overtakeComboScore > 500)
		{
			overtakeComboScore -= 400;
		}
		else if (carSpeed < 100 && overtakeComboScore > 1000)
		{
			overtakeComboScore -= 600;
		}
		else if (carSpeed < 150 && overtakeComboScore > 1500)
		{
			overtakeComboScore -= 800;
		}
	}

	public virtual void findPlayerCarScript()
	{
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		if (car != null)
		{
			carControlScript = (CarControl_MyScript)car.GetComponent("CarControl_MyScript");
		}
	}

	public virtual void OnDestroy()
	{
		instance = null;
	}

	public virtual void AddNormalScore(float carSpeed, bool highspeedReached)
	{
		if (carControlScript == null)
		{
			// When the script was missing, the death check is skipped, so this call still scores.
			findPlayerCarScript();
		}
		else if (carControlScript.death)
		{
			return;
		}
		if (highspeedReached)
		{
			// At speed 120 this adds 3, while the normal rate adds 0.8. A "+" in the text marks
			// the high-speed rate.
			score += carSpeed / 40f;
			scoretext_GUITEXT.text = SCORE_LOCALE + "\n+" + Mathf.RoundToInt(score);
		}
		else
		{
			score += carSpeed / 150f;
			scoretext_GUITEXT.text = SCORE_LOCALE + "\n" + Mathf.RoundToInt(score);
		}
		// fivelack_entered makes the record step run only once per run.
		if (!(score <= 100000f) && !fivelack_entered)
		{
			updateBest100kTime();
		}
	}

	public virtual void updateBest100kTime()
	{
		fivelack_entered = true;
		int elapsedMs = (int)(Time.timeSinceLevelLoad * 1000f);
		// The stored value is twice the elapsed milliseconds, so 90 s is saved as 180000. The
		// large default means the first run always sets the best time.
		if (PlayerPrefs.GetInt("Fastest_100k_Time", 360000000) > elapsedMs * 2)
		{
			PlayerPrefs.SetInt("Fastest_100k_Time", elapsedMs * 2);
		}
		PlayerPrefs.SetInt("Fastest_100k_Time_CurrentGame", elapsedMs * 2);
	}

	public virtual void AddDoubleScore()
	{
		if (carControlScript == null)
		{
			findPlayerCarScript();
		}
		else if (carControlScript.death)
		{
			return;
		}
		score += 2f;
	}

	public virtual void AddOvertakeScore()
	{
		if (carControlScript == null)
		{
			findPlayerCarScript();
		}
		else if (carControlScript.death)
		{
			return;
		}
		if (OVERTAKE_MAXSCORE == 0)
		{
			// The cap is copied once it is nonzero. If it is still zero, it is read again on the
			// next call.
			OVERTAKE_MAXSCORE = carControlScript.MAXOVERTAKE_SCORE;
		}
		// The check comes before the increment, so a cap of 1000 lets the combo reach 1100.
		if (overtakeComboScore <= OVERTAKE_MAXSCORE)
		{
			overtakeComboScore += 100;
		}
		// The whole combo is added each time, so overtakes score 100, 200, 300 and so on.
		score += overtakeComboScore;
	}

	public virtual void AddComboScore()
	{
		if (carControlScript == null)
		{
			findPlayerCarScript();
		}
		else if (carControlScript.death)
		{
			return;
		}
		score += 5000f;
	}

	public virtual IEnumerator pauseASec()
	{
		yield return new WaitForSeconds(1f);
	}

	public virtual void Main()
	{
	}
}
