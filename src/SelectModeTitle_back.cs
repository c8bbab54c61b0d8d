/*
 * At Start, reshapes this object's GUITexture inset into a full-width band: x is minus half the
 * screen width, y is minus 14% of the height and the height is 12%, so a 720-pixel-tall screen
 * gives y -100.8 and height 86.4.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectModeTitle_back : MonoBehaviour
{
    public virtual void Start()
    {
        Rect inset = GetComponent<GUITexture>().pixelInset;
        inset.x = -Screen.width / 2;
        GetComponent<GUITexture>().pixelInset = inset;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.y = -Screen.height * 0.14f;
        GetComponent<GUITexture>().pixelInset = inset;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.width = Screen.width;
        GetComponent<GUITexture>().pixelInset = inset;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.height = Screen.height * 0.12f;
        GetComponent<GUITexture>().pixelInset = inset;
    }
}
