/*
 * Tints a charger's cap and its particles by theCharge, then sets the player's charge to it
 * whenever the player comes within 1 unit, playing a charge sound on each switch. Start looks up
 * sibling objects named "Cylinder" and "Particle System" under the parent.
 */
using UnityEngine;

public class ChargerScript : MonoBehaviour {
	
	public string theCharge;
	
	GameObject thePlayer;
	PlayerScript playerScript;
	float xx;
	float yy;
	float zz;
	float theDistance;
	
	void Start ()
	{
		Transform cap = transform.parent.Find("Cylinder");
		Transform p = transform.parent.Find("Particle System");
		ParticleAnimator pa = (ParticleAnimator)p.gameObject.GetComponent("ParticleAnimator");
		
		GameObject theMasterController = GameObject.Find("_masterController");
		MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");
		
		if(theCharge == "GREEN"){
			cap.gameObject.renderer.material.mainTexture = masterScript.greenTex;
			// Every color-animation entry is set to the single charge color, and the edited array
			// is assigned back to the property.
			Color[] tempColors = pa.colorAnimation;
			for(int i = 0; i < tempColors.Length; i++){
				tempColors[i] = masterScript.greenColor;
			}
			pa.colorAnimation = tempColors;
		}
		if(theCharge == "RED"){
			cap.gameObject.renderer.material.mainTexture = masterScript.redTex;
			Color[] tempColors = pa.colorAnimation;
			for(int i = 0; i < tempColors.Length; i++){
				tempColors[i] = masterScript.redColor;
			}
			pa.colorAnimation = tempColors;
		}
		
		thePlayer = GameObject.Find("Player");
		playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
	}

	void FixedUpdate()
	{
		xx = thePlayer.transform.position.x - transform.position.x;
		yy = thePlayer.transform.position.y - transform.position.y;
		zz = thePlayer.transform.position.z - transform.position.z;
		theDistance = Mathf.Sqrt(xx*xx+yy*yy+zz*zz);
		
		// Comparing the charges makes this fire only when the player's charge actually changes, so
		// the sound plays once per switch rather than every step.
		if(theDistance < 1 && playerScript.charge != theCharge){
			playerScript.charge = theCharge;
			
			GameObject theMasterController = GameObject.Find("_masterController");
			MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");
			masterScript.playSound("CHARGE");
		}
		
	}
}
