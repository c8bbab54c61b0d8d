/*
 * Shows a localized criminal-lost banner with a shadow copy and its first letter capitalised. The
 * banner slides in, holds for two seconds, slides off, and is destroyed after four seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowTheifMissedText : MonoBehaviour {
	private float showTime                                                           ;
	public GameObject text                                         ;
	public GameObject textshadow                                   ;
	public virtual     void Start (){
		// getStringInFormat runs once per label, building the same string twice.
		text.gameObject.GetComponent<GUIText>().text             = getStringInFormat()                 ;
		textshadow.gameObject.GetComponent<GUIText>().text       = getStringInFormat()                 ;
		text.gameObject.GetComponent<GUIText>().fontSize         = (int)(0.08f * Screen.height)        ;
		textshadow.gameObject.GetComponent<GUIText>().fontSize   = (int)(0.08f * Screen.height)        ;
		Destroy(gameObject, 4f );    
		showTime                                                 = Time.realtimeSinceStartup + 2       ;
	}
	/// <summary>
	/// Uppercases only the first character and appends the rest unchanged, so a text of abc becomes
	/// Abc; the localized string must be non-empty for textsent[0] to exist.
	/// </summary>
	public virtual     string getStringInFormat (){
		string textsent                                                                         = Language.Get("CRIMINAL_LOST")         ;
		string formatted                                                                        = textsent[0] +""                       ;
		formatted                                                                               = formatted.ToUpper() + ""            ;
		formatted                                                                               = formatted + textsent.Substring(1, textsent.Length - 1);
		return formatted;
	}
	public virtual      void Update (){
		// Uses the same slide rule as the other banners: right by 0.05 per frame until x is 0.5, a
		// pause until showTime, then right again on each frame.
		if(transform.position.x < 0.5f && showTime > Time.realtimeSinceStartup)
		{
			Vector3 position                                                                                   = transform.position          ;
			position.x += 0.05f                                                                                ;
			transform.position = position                                                                      ;
		}else if(showTime < Time.realtimeSinceStartup){
			Vector3 position                                                                                   = transform.position          ;
			position.x += 0.05f                                                                                ;
			transform.position = position                                                                      ;
		}
	}
	public virtual    void Main (){}
}
