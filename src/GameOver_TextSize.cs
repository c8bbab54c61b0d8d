/*
 * Sizes the attached GUIText at start to 3 % of screen height, truncated, so 1080 px gives 32.
 */
using UnityEngine;
using System;

[Serializable]
public class GameOver_TextSize : MonoBehaviour
{
    public GameOver_TextSize()
    {
    }

    public virtual void Start()
    {
        GetComponent<GUIText>().fontSize = (int) (0.03f * Screen.height);
    }

    public void Main()
    {
    }
}
