/*
 * Sizes the attached GUITexture once at start as a centred panel, screen width minus one sixth
 * wide.
 */
using UnityEngine;
using System;

[Serializable]
public class Gameover_Score_Back : MonoBehaviour
{
    public Gameover_Score_Back()
    {
    }

    public virtual void Start()
    {
        float button_width = Screen.width / 6;
        var button_height = Screen.height / 1.3f;

        // On 1200×900: width 1000 at x -500; height 900 - 692.3 = 207.7 at y -173.1.
        Rect pixel = new Rect(-(Screen.width - button_width)/2, -(Screen.height - button_height)/1.2f, Screen.width - button_width, Screen.height - button_height);

        GetComponent<GUITexture>().pixelInset = pixel;
    }

    public void Main()
    {
    }
}
