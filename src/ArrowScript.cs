/*
 * Turns the player to this arrow's outRotation and zeroes the player's yMove when the player comes
 * within 1.5 units while carrying the same charge as the arrow, playing an arrow sound each time.
 * At start the arrow takes the green or red texture from MasterScript to match its charge.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour {
	
	public string charge;
	public float outRotation;
	
	private float xx;
	private float yy;
	private float zz;
	private float theDistance;
	private GameObject thePlayer;
	private PlayerScript playerScript;
	
	void Start ()
	{
		thePlayer = GameObject.Find("Player");
		playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
		
		GameObject theMasterController = GameObject.Find("_masterController");
		MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");
		
		// Any charge other than "GREEN" or "RED" leaves the material's texture as it is.
		if(charge == "GREEN"){
			renderer.material.mainTexture = masterScript.greenTex;
		}
		
		if(charge == "RED"){
			renderer.material.mainTexture = masterScript.redTex;
		}

	}
	
	void FixedUpdate ()
	{
		xx = thePlayer.transform.position.x - transform.position.x;
		yy = thePlayer.transform.position.y - transform.position.y;
		zz = thePlayer.transform.position.z - transform.position.z;
		theDistance = Mathf.Sqrt(xx*xx+yy*yy+zz*zz);
	
		// The localRot check makes this fire once, when the turn first applies, instead of every
		// physics step while the player stays near the arrow.
		if(theDistance < 1.5f && playerScript.charge == charge && playerScript.localRot != outRotation){
			playerScript.localRot = outRotation;
			playerScript.yMove = 0;
			
			GameObject theMasterController = GameObject.Find("_masterController");
			MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");
			masterScript.playSound("ARROW");
		}
	}
}
