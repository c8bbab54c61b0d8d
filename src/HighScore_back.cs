using UnityEngine;
using System;

[Serializable]
public class HighScore_back : MonoBehaviour
{
    public HighScore_back()
    {
    }

    /// <summary>
    /// Runs every frame so the strip follows screen size changes. It is full width and 12% high,
    /// with its bottom 14% of the height below the anchor.
    /// </summary>
    public virtual void Update()
    {
        
        var x_pos = -Screen.width / 2 ;
        var pos = GetComponent<GUITexture>().pixelInset;
        pos.x = x_pos;
        GetComponent<GUITexture>().pixelInset = pos;
        
        var y_pos = -Screen.height * 0.14f;
        var pos2 = GetComponent<GUITexture>().pixelInset;
        pos2.y = y_pos;
        GetComponent<GUITexture>().pixelInset = pos2;
        
        var width = Screen.width;
        var pos3 = GetComponent<GUITexture>().pixelInset;
        pos3.width = width;
        GetComponent<GUITexture>().pixelInset = pos3;
        
        var height = Screen.height * 0.12f;
        var pos4 = GetComponent<GUITexture>().pixelInset;
        pos4.height = height;
        GetComponent<GUITexture>().pixelInset = pos4;
    }

    public void Main()
    {
    }
}
