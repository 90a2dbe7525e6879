/*
 * Tints a force field by its charge. Each physics step it puts the field on layer 10 while the
 * player's charge matches fieldCharge, and on layer 8 otherwise.
 */
using UnityEngine;

public class ForcefieldScript : MonoBehaviour {

	private PlayerScript playerScript;
	public string fieldCharge = "GREEN";
	
	void Start () {
	
		GameObject theMaster = GameObject.Find("_masterController");
		MasterScript masterScript = (MasterScript)theMaster.GetComponent("MasterScript");
		
		// Only GREEN and RED set a texture; any other value keeps the material's own texture.
		if(fieldCharge == "GREEN")
		{
			renderer.material.mainTexture = masterScript.greenTex;
		}
		
		if(fieldCharge == "RED")
		{
			renderer.material.mainTexture = masterScript.redTex;
		}
		
		GameObject thePlayer = GameObject.Find("Player");
		playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
	}
	
	void FixedUpdate()
	{
		if(playerScript.charge == fieldCharge)
		{
			gameObject.layer = 10;
		}
		else
		{
			gameObject.layer = 8;
		}
	}
}
