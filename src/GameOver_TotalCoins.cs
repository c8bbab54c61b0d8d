/*
 * Places the attached GUIText's pixel offset once at start at (width/2 - 20, height/2 - 20).
 */
using UnityEngine;
using System;

[Serializable]
public class GameOver_TotalCoins : MonoBehaviour
{
    public GameOver_TotalCoins()
    {
    }

    public virtual void Start()
    {
        // pixelOffset returns a copy, so each change is written back; with integer division,
        // 1200×900 gives (580, 430).
        var pos = GetComponent<GUIText>().pixelOffset;
        pos.y = Screen.height / 2 - 20;
        GetComponent<GUIText>().pixelOffset = pos;

        var pos2 = GetComponent<GUIText>().pixelOffset;
        pos2.x = Screen.width / 2 - 20;
        GetComponent<GUIText>().pixelOffset = pos2;
    }

    public void Main()
    {
    }
}
