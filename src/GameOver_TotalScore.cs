/*
 * At start, sets the attached GUIText's font to 8 % of screen height and raises its pixel offset
 * by a quarter of screen height.
 */
using UnityEngine;
using System;

[Serializable]
public class GameOver_TotalScore : MonoBehaviour
{
    public GameOver_TotalScore()
    {
    }

    public virtual void Start()
    {
        GetComponent<GUIText>().fontSize = (int) (Screen.height * 0.08f);
        var pos = GetComponent<GUIText>().pixelOffset;
        pos.y = Screen.height / 4;
        GetComponent<GUIText>().pixelOffset = pos;
    }

    public void Main()
    {
    }
}
