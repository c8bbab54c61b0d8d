/*
 * Every frame, stretches the attached GUITexture into a full-width strip 12 % of screen height
 * tall, with its inset at x -width/2 and y -14 % of height.
 */
using UnityEngine;
using System;

[Serializable]
public class HighScore_back : MonoBehaviour
{
    public HighScore_back()
    {
    }

    public virtual void Update()
    {
        
        // pixelInset is a copied Rect, so each field is written back; running in Update keeps the
        // strip sized after resolution changes.
        var pos = GetComponent<GUITexture>().pixelInset;
        pos.x = -Screen.width / 2;
        GetComponent<GUITexture>().pixelInset = pos;
        
        var pos2 = GetComponent<GUITexture>().pixelInset;
        pos2.y = -Screen.height * 0.14f;
        GetComponent<GUITexture>().pixelInset = pos2;
        
        var pos3 = GetComponent<GUITexture>().pixelInset;
        pos3.width = Screen.width;
        GetComponent<GUITexture>().pixelInset = pos3;
        
        var pos4 = GetComponent<GUITexture>().pixelInset;
        pos4.height = Screen.height * 0.12f;
        GetComponent<GUITexture>().pixelInset = pos4;
    }

    public void Main()
    {
    }
}
