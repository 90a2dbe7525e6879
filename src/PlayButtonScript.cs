/*
 * Shows the play button and starts the game when an enlarged button is clicked. While
 * MasterScript.playing is clear, a scale above 1.3 shrinks by 0.05 per tick, and holding LeftMouse
 * at a scale of 1.4 or more sets playing. The renderers of its children and grandchildren are
 * hidden once when playing starts and shown once when it stops.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {
	private MasterScript masterScript;
	/// <summary>
	/// Starts false, so hiding happens only after a non-playing tick has armed it.
	/// </summary>
	private bool dissapearTime;
	private bool reappearTime;
	
	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find("_masterController");
		masterScript = (MasterScript)go.GetComponent("MasterScript");
	}
	
	void FixedUpdate () {
        if (masterScript.playing) {
            reappearTime = true;
            if (dissapearTime) {
                dissapearTime = false;
                foreach (Transform child in transform) {
                    child.gameObject.renderer.enabled = false;
                    foreach (Transform child2 in child) {
                    	child2.gameObject.renderer.enabled = false;
                    }
                }
            }
        } else {
            if (transform.localScale.x > 1.3f) {
                if (transform.localScale.x >= 1.4f && Input.GetButton("LeftMouse")) {
					masterScript.playing = true;
				}
				transform.localScale = new Vector3(transform.localScale.x-0.05f,transform.localScale.y-0.05f,transform.localScale.z-0.05f);
            }
            dissapearTime = true;
            if (reappearTime) {
                reappearTime = false;
                foreach (Transform child in transform) {
                    child.gameObject.renderer.enabled = true;
                    foreach (Transform child2 in child) {
                    	child2.gameObject.renderer.enabled = true;
                    }
                }
            }
        }
	}
}
