/*
 * Restarts the current scene when this body hits traffic or any of the named roadside obstacles.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCollider_MySript : MonoBehaviour {

	public virtual void OnCollisionEnter(Collision theCollision) {
		// Traffic is matched by tag, while the obstacles are matched by exact object name, so
		// renamed copies do not trigger a restart.
		if (theCollision.gameObject.tag == "Traffic" ||
		    theCollision.gameObject.name == "leftBorder" ||
		    theCollision.gameObject.name == "rightBorder" ||
		    theCollision.gameObject.name == "Border_Rods" ||
		    theCollision.gameObject.name == "Center_Rods" ||
		    theCollision.gameObject.name == "Tree" ||
		    theCollision.gameObject.name == "RoadBlock" ||
		    theCollision.gameObject.name == "Tier_Set2" ||
		    theCollision.gameObject.name == "Tier_Set1") {
			// Reloads the level that is currently loaded.
			Application.LoadLevel(Application.loadedLevel);
		}
	}

}
