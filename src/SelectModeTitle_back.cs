using System;
using UnityEngine;

[Serializable]
public class SelectModeTitle_back : MonoBehaviour
{
    /// <summary>
    /// Sizes this title backing strip the same way as the row texture on the mode screen: full
    /// width, 12% of the height.
    /// </summary>
    public virtual void Start()
    {
        // Each edit is read, changed and written back, as pixelInset returns a copy of the Rect.
        float pos = -Screen.width / 2;
        Rect inset = GetComponent<GUITexture>().pixelInset;
        inset.x = pos;
        GetComponent<GUITexture>().pixelInset = inset;
        pos = -Screen.height * 0.14f;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.y = pos;
        GetComponent<GUITexture>().pixelInset = inset;
        float size = Screen.width;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.width = size;
        GetComponent<GUITexture>().pixelInset = inset;
        size = Screen.height * 0.12f;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.height = size;
        GetComponent<GUITexture>().pixelInset = inset;
    }
}
