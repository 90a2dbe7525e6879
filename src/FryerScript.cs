/*
 * Tints a fryer's direct children by its charge and hides the fryer's own renderer. Each physics
 * step it puts the fryer on layer 10 while the player's charge matches, and on layer 9 otherwise.
 */
using UnityEngine;

public class FryerScript : MonoBehaviour {

	public string charge;
	private PlayerScript playerScript;
	
	void Start () {
	
		GameObject theMaster = GameObject.Find("_masterController");
		MasterScript masterScript = (MasterScript)theMaster.GetComponent("MasterScript");
		
		if(charge == "GREEN")
		{
			foreach(Transform child in transform)
			{
				child.gameObject.renderer.material.mainTexture = masterScript.greenTex;
			}
		}
		
		if(charge == "RED")
		{
			foreach(Transform child in transform)
			{
				child.gameObject.renderer.material.mainTexture = masterScript.redTex;
			}
		}
		
		GameObject thePlayer = GameObject.Find("Player");
		playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
		
		// Only the parent renderer is hidden; the children stay visible with their tint.
		renderer.enabled = false;
	}
	
	void FixedUpdate()
	{
		if(playerScript.charge == charge)
		{
			gameObject.layer = 10;
		}
		else
		{
			gameObject.layer = 9;
		}
	}
}
