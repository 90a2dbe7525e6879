/*
 * Runs a spinning key pickup. When the player comes within 1 unit, it spawns particles, gives the
 * player a key, plays the KEY sound and hides. It reappears on the first physics step after the
 * player's dying flag clears.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {

	public GameObject particlePrefab;
	
	private GameObject thePlayer;
	private PlayerScript playerScript;
	
	private float xx;
	private float yy;
	private float zz;
	private float theDistance;
	public bool collected;
	
	private bool readyRespawn;
	
	// Use this for initialization
	void Start () {
		
		thePlayer = GameObject.Find("Player");
		playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
	
	}
	
	void FixedUpdate () {
	
		// Turns the key 1 degree about Y on each physics step.
		transform.Rotate(0,1,0);
		
		// Visibility is set before the pickup check, so a key collected on this step hides on the
		// next one.
		if(collected)
		{
			renderer.enabled = false;
		}
		else
		{
			renderer.enabled = true;
		}
	
		xx = thePlayer.transform.position.x - transform.position.x;
		yy = thePlayer.transform.position.y - transform.position.y;
		zz = thePlayer.transform.position.z - transform.position.z;
		theDistance = Mathf.Sqrt( (xx * xx) + (yy * yy) + (zz * zz) );
		
		if(theDistance < 1 && !collected)
		{
			GameObject theParticles = (GameObject)Instantiate(particlePrefab);
			theParticles.transform.position = this.transform.position;
			playerScript.hasKey = true;
			collected = true;
			
			GameObject theMaster = GameObject.Find("_masterController");
			MasterScript masterScript = (MasterScript)theMaster.GetComponent("MasterScript");
			masterScript.playSound("KEY");
		}
		
		if(playerScript.dying)
		{
			readyRespawn = true;
		}
		else if(readyRespawn)
		{
			readyRespawn = false;
			// Only the key itself reverts here; the player's hasKey is not touched.
			collected = false;
		}
	}
}
