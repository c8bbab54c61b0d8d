/*
 * Shows a localized captured banner with a shadow copy that slides in, holds, slides off and then
 * deactivates itself. Unlike the banners that destroy themselves, it can be reused: each
 * activation restarts the hold timer and schedules deactivation.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowTheifBusted : MonoBehaviour {
	private float showTime                                                                                     = 0;
	public GameObject text                                                           ;
	public GameObject textshadow                                                     ;
	public virtual     void Start (){
		text.gameObject.GetComponent<GUIText>().text                              = Language.Get("CAPTURED")         ;
		textshadow.gameObject.GetComponent<GUIText>().text                        = Language.Get("CAPTURED")         ;
		text.gameObject.GetComponent<GUIText>().fontSize                          = (int)(0.08f * Screen.height)     ;
		textshadow.gameObject.GetComponent<GUIText>().fontSize                    = (int)(0.08f * Screen.height)     ;
	}
	public virtual     void OnEnable (){
		// Runs on every activation, so the two-second hold counts from each showing, in real time
		// since startup.
		showTime                                                                  = Time.realtimeSinceStartup + 2    ;
		// Invoke finds the method by name, so renaming Deactive without updating this string stops
		// the deactivation.
		Invoke("Deactive", 4.0f)                                                                                     ;
	}
	public virtual     void Deactive (){
		gameObject.SetActive(false)                                                                                  ;
	}
	public virtual     void Update (){
		// Before the hold time the banner moves right 0.05 viewport units per frame until x
		// reaches 0.5, then stays still until the hold time passes, then keeps moving right.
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
