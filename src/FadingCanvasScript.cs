using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the full-screen overlay Image on this object (the object tagged FadeObject).
/// fadeInCanvas uncovers the screen (opaque to clear) and fadeOutCanvas covers it (clear to
/// opaque). A whole fade takes FADE_TIME real seconds, so it also runs while the game is paused
/// (Time.timeScale 0). A new call turns a running fade round from where it is. Nothing here waits
/// for or delays a scene load.
/// </summary>
[System.Serializable]
public class FadingCanvasScript : MonoBehaviour
{
	// Well under the 0.25 s that CarControl_MyScript.resetCarPosition waits between fadeOut and fadeIn.
	public float FADE_TIME = 0.15f;
	Image fade_Image;
	float targetAlpha = 1f;
	float lastTime;
	bool fading;

	public virtual void Awake()
	{
		fade_Image = GetComponent<Image>();
		// Every scene opens covered; Start uncovers it.
		if (fade_Image != null)
		{
			Color color = fade_Image.color;
			color.a = 1f;
			fade_Image.color = color;
			fade_Image.enabled = true;
		}
	}

	/// <summary>
	/// Each screen opens with the fade in, also where no script of the screen asks for it.
	/// </summary>
	public virtual void Start()
	{
		fadeInCanvas();
	}

	public virtual void fadeInCanvas()
	{
		startFade(0f);
	}

	public virtual void fadeOutCanvas()
	{
		startFade(1f);
	}

	public virtual void startFade(float alpha)
	{
		targetAlpha = alpha;
		lastTime = Time.realtimeSinceStartup;
		fading = true;
		if (fade_Image != null)
		{
			fade_Image.enabled = true;
		}
	}

	public virtual void Update()
	{
		if (!fading || fade_Image == null)
		{
			return;
		}
		// Real time, not deltaTime, so the fade also moves while Time.timeScale is 0.
		float now = Time.realtimeSinceStartup;
		float step = (now - lastTime) / FADE_TIME;
		lastTime = now;
		Color color = fade_Image.color;
		if (color.a < targetAlpha)
		{
			color.a = color.a + step;
			if (color.a > targetAlpha)
			{
				color.a = targetAlpha;
			}
		}
		else
		{
			color.a = color.a - step;
			if (color.a < targetAlpha)
			{
				color.a = targetAlpha;
			}
		}
		fade_Image.color = color;
		if (color.a == targetAlpha)
		{
			fading = false;
			// A clear overlay is switched off, so it does not stand in front of the screen's buttons.
			fade_Image.enabled = targetAlpha > 0f;
		}
	}
}
