/*
 * Shows a teddy pickup while the exit is open and has no teddy, and hides it once the player
 * carries one or the exit closes. When the player comes within 1.2 units, it sets
 * PlayerScript.hasTeddy and plays the TEDDY sound.
 */
using UnityEngine;

public class TeddyScript : MonoBehaviour {
	private ExitScript exitScript;
	private GameObject thePlayer;
	private PlayerScript playerScript;
	private float xx;
	private float yy;
	private float zz;
	private float theDistance;
	
	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find("Exit");
		exitScript = (ExitScript) go.GetComponent("ExitScript");
		thePlayer = GameObject.Find("Player");
		playerScript = (PlayerScript) thePlayer.GetComponent("PlayerScript");
	}
	
	void FixedUpdate () {
		if (exitScript.open) {
			// Once the exit holds the teddy, the renderer is left as it was.
			if (!exitScript.hasTeddy) {
				if (!playerScript.hasTeddy) {
					xx = thePlayer.transform.position.x-transform.position.x;
					yy = thePlayer.transform.position.y-transform.position.y;
					zz = thePlayer.transform.position.z-transform.position.z;
					// Straight-line distance between the player and the teddy; for example,
					// offsets of 0.6, 0.8 and 0 give exactly 1, which is close enough to pick it
					// up.
					theDistance = Mathf.Sqrt((xx*xx)+(yy*yy)+(zz*zz));
					if (theDistance < 1.2f) {
						playerScript.hasTeddy = true;
						GameObject go = GameObject.Find("_masterController");
						MasterScript ms = (MasterScript) go.GetComponent("MasterScript");
						ms.playSound("TEDDY");
					}
					renderer.enabled = true;
				} else {
					renderer.enabled = false;
				}
			}
		} else {
			renderer.enabled = false;
		}
	}
}
