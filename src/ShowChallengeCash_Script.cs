/*
 * Shows a cash prize banner with a shadow copy. The banner slides in from the left, holds, then
 * slides off to the right, and destroys itself after four seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowChallengeCash_Script : MonoBehaviour {
	private float showTime                                                                                  ;
	public GameObject text                                                                 ;
	public GameObject textshadow                                                           ;
	public virtual     void Start (){
		// The prize is 250 per unit of the stored Challenge_Distance, which defaults to 1; a
		// distance of 4 shows 1000.
		int cashprice = PlayerPrefs.GetInt("Challenge_Distance",1) * 250;
		text.gameObject.GetComponent<GUIText>().text                                   = Language.Get("CASH_PRIZE") + ": " + cashprice + " $ "     ;
		textshadow.gameObject.GetComponent<GUIText>().text                             = Language.Get("CASH_PRIZE") + ": " + cashprice + " $ "     ;
		text.gameObject.GetComponent<GUIText>().fontSize                               = (int)(0.08f * Screen.height)                        ;
		textshadow.gameObject.GetComponent<GUIText>().fontSize                         = (int)(0.08f * Screen.height)                        ;
		Destroy(gameObject, 4f );    
		// Uses real time since startup, so the two-second hold is measured independently of
		// Time.timeScale.
		showTime                                                                       = Time.realtimeSinceStartup + 2;

	}
	public virtual      void Update (){
		// Before the hold time the banner moves right 0.05 viewport units per frame until x
		// reaches 0.5, then waits. After the hold time it keeps moving right on each frame.
		if(transform.position.x < 0.5f && showTime > Time.realtimeSinceStartup)
		{
			Vector3 position                                                                                    = transform.position          ;
			position.x += 0.05f                                                                                 ;
			transform.position = position                                                                       ;
		}else if(showTime < Time.realtimeSinceStartup){
			Vector3 position                                                                                    = transform.position          ;
			position.x += 0.05f                                                                                 ;
			transform.position = position                                                                       ;
		}
	}
	public virtual     void Main (){}
}
