/*
 * Drives the main camera each physics step in one of three states read from MasterScript. During
 * play it follows the player, in the top menu it eases to a fixed overhead view, and otherwise it
 * faces the menu at currentMenuRot and picks menu items with a mouse raycast. During play, held
 * buttons orbit either the player at distance 10 or levelCenter at distance 35, the preciseCam
 * toggle locks the camera behind the player, and the default view aims at a distance-weighted
 * average of nearby camTargets. The new pose is blended from the previous pose by slerp factors
 * that grow each step.
 */
using UnityEngine;
using System.Collections;

public class CamScript : MonoBehaviour {
	
	/// <summary>
	/// Each CamTargetScript adds its position here as a boxed Vector3 at start, and the default
	/// play view reads these.
	/// </summary>
	public ArrayList camTargets  = new ArrayList();
	public GameObject thePlayer;
	/// <summary>
	/// The levelCenter orbits reuse this, so their orientation follows the player rotation last
	/// captured by another view.
	/// </summary>
	Quaternion playerRot;
	
	Vector3 lastPos = new Vector3(0,0,0);
	public Vector3 levelCenter;
	Vector3 targetPos = new Vector3(0,0,0);
	/// <summary>
	/// Holds the accumulated yaw (x) and pitch (y) in degrees. It is reset in the preciseCam and
	/// default views, so an orbit starts from the player's facing.
	/// </summary>
	Vector3 mouseScale = new Vector3(0,0,0);
	
	MasterScript masterScript;
	/// <summary>
	/// Play blend factor: it rises by .001 per step from .01 to about .15, and the menu state
	/// resets it so that a return to play eases in again.
	/// </summary>
	float gameSlerp = .01f;
	/// <summary>
	/// Menu blend factor: it rises from .01 to about .1 while the menu is shown.
	/// </summary>
	float exitSlerp = .1f;
	
	bool preciseCam;
	
	void Start ()
	{
		GameObject theMasterController = GameObject.Find("_masterController");
		masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");
	}
	
	void Update()
	{
		// GetButtonDown is true only in the frame of the press, so the toggle is read in Update
		// rather than in FixedUpdate.
		if(Input.GetButtonDown("CameraToggle")){
			preciseCam =! preciseCam;
		}
	}
	
	void FixedUpdate ()
	{
		if(masterScript.playing){
		exitSlerp = .01f;		
		// The pose from before the branches change the transform is kept here and blended toward
		// the new pose at the end.
		lastPos = transform.position;
		Quaternion startRot = transform.rotation;
		if(Input.GetButton("LeftMouse")){
			playerRot = thePlayer.transform.rotation;
			transform.position = thePlayer.transform.position;
			if(masterScript.invertX){
				mouseScale.x -= Input.GetAxis("Mouse X")*masterScript.mouseSensitivity;
				// The gamepad look axis is scaled by 5 on top of its own sensitivity.
				mouseScale.x -= Input.GetAxis("LookX")*5*masterScript.gamePadSensitivity;
			}else{
				mouseScale.x += Input.GetAxis("Mouse X")*masterScript.mouseSensitivity;
				mouseScale.x += Input.GetAxis("LookX")*5*masterScript.gamePadSensitivity;
			}
			if(masterScript.invertY){
				mouseScale.y += Input.GetAxis("Mouse Y")*masterScript.mouseSensitivity;
				mouseScale.y -= Input.GetAxis("LookY")*5*masterScript.gamePadSensitivity;
			}else{
				mouseScale.y -= Input.GetAxis("Mouse Y")*masterScript.mouseSensitivity;
				mouseScale.y += Input.GetAxis("LookY")*5*masterScript.gamePadSensitivity;
			}
			
			// Pitch is clamped to ±90 degrees so the orbit cannot pass over the pole.
			if(mouseScale.y > 90){mouseScale.y = 90;}
			if(mouseScale.y < -90){mouseScale.y = -90;}
			
			transform.rotation = thePlayer.transform.rotation;
			transform.Rotate(mouseScale.y,mouseScale.x,0);
			
			// Moving back 10 units along the camera's own forward axis puts it behind the pivot,
			// looking at it.
			transform.Translate(0,0,-10);
		}else if(Input.GetButton("MidMouse")){
			transform.position = levelCenter;
			if(masterScript.invertX){
				mouseScale.x-= Input.GetAxis("Mouse X")*masterScript.mouseSensitivity;
				mouseScale.x -= Input.GetAxis("LookX")*5*masterScript.gamePadSensitivity;
			}else{
				mouseScale.x += Input.GetAxis("Mouse X")*masterScript.mouseSensitivity;
				mouseScale.x += Input.GetAxis("LookX")*5*masterScript.gamePadSensitivity;
			}
			if(masterScript.invertY){
				mouseScale.y += Input.GetAxis("Mouse Y")*masterScript.mouseSensitivity;
				mouseScale.y -= Input.GetAxis("LookY")*5*masterScript.gamePadSensitivity;
			}else{
				mouseScale.y -= Input.GetAxis("Mouse Y")*masterScript.mouseSensitivity;
				mouseScale.y += Input.GetAxis("LookY")*5*masterScript.gamePadSensitivity;
			}			
			if(mouseScale.y > 90){mouseScale.y = 90;}
			if(mouseScale.y < -90){mouseScale.y = -90;}
			
			transform.rotation = playerRot;
			transform.Rotate(mouseScale.y,mouseScale.x,0);
			
			// The level overview orbits 35 units out from levelCenter.
			transform.Translate(0,0,-35);			
		}else if(Input.GetButton("CamMod")){
			playerRot = thePlayer.transform.rotation;
			transform.position = thePlayer.transform.position;
			if(masterScript.invertX){
				// This orbit uses the movement axes at a fixed rate of 2 instead of the mouse.
				mouseScale.x -= Input.GetAxis("Horizontal")*2;
			}else{
				mouseScale.x += Input.GetAxis("Horizontal")*2;
			}
			if(masterScript.invertY){
				mouseScale.y += Input.GetAxis("Vertical")*2;
			}else{
				mouseScale.y -= Input.GetAxis("Vertical")*2;
			}
			
			if(mouseScale.y > 90){mouseScale.y = 90;}
			if(mouseScale.y < -90){mouseScale.y = -90;}
			
			transform.rotation = thePlayer.transform.rotation;
			transform.Rotate(mouseScale.y,mouseScale.x,0);
			transform.Translate(0,0,-10);
		}else if(Input.GetButton("CamModB")){
			// Keyboard version of the levelCenter orbit.
			transform.position = levelCenter;
			if(masterScript.invertX){
				mouseScale.x-= Input.GetAxis("Horizontal")*2;
			}else{
				mouseScale.x += Input.GetAxis("Horizontal")*2;
			}
			if(masterScript.invertY){
				mouseScale.y += Input.GetAxis("Vertical")*2;
			}else{
				mouseScale.y -= Input.GetAxis("Vertical")*2;
			}
			
			if(mouseScale.y > 90){mouseScale.y = 90;}
			if(mouseScale.y < -90){mouseScale.y = -90;}
			
			transform.rotation = playerRot;
			transform.Rotate(mouseScale.y,mouseScale.x,0);
			transform.Translate(0,0,-35);
		}else if(preciseCam){
			// Locked behind the player with no orbit offset.
			mouseScale = new Vector3(0,0,0);
			transform.position = thePlayer.transform.position;
			transform.rotation = thePlayer.transform.rotation;
			transform.Translate(0,0,-10);
		}else{
			playerRot = thePlayer.transform.rotation;
			mouseScale = new Vector3(0,0,0);
			ArrayList theTargets = new ArrayList();
			ArrayList theDistances = new ArrayList();
			
			// Only targets within 10 units of the player are kept, along with their distances.
			for(int i = 0; i < camTargets.Count; i++){
				float xx = thePlayer.transform.position.x - ((Vector3)camTargets[i]).x;
				float yy = thePlayer.transform.position.y - ((Vector3)camTargets[i]).y;
				float zz = thePlayer.transform.position.z - ((Vector3)camTargets[i]).z;
				
				float theDistance = Mathf.Sqrt(xx*xx+yy*yy+zz*zz);
				
				if(theDistance < 10){
					theTargets.Add(camTargets[i]);
					theDistances.Add(theDistance);
				}

			}
			
			Vector3 theResult = new Vector3(0,0,0);
			float theWeight = 0;
			
			for(int x = 0; x < theTargets.Count; x++){
				// Weight is 1 - d/10, so d=2 gives 0.8 and d=9 gives 0.1. Closer targets pull
				// harder, and the weight falls to 0 at the 10-unit cutoff.
				float theValue = (((float)theDistances[x]-10)*-.1f);
				theResult += (Vector3)theTargets[x]*theValue;
				theWeight += theValue;
			}
			// With no target in range theWeight is 0, so the camera keeps its last target.
			if(theWeight > 0){
				// Dividing by the total weight turns the sum into a weighted average position.
				theResult /= theWeight;
				targetPos = theResult;
			}
			Debug.DrawLine(thePlayer.transform.position,theResult);
			transform.position = thePlayer.transform.position;
			// The player's up vector makes the camera roll with the player.
			transform.LookAt(targetPos,thePlayer.transform.up);
			transform.Translate(0,0,-10);
		}
		
		Quaternion endRot = transform.rotation;
		// For example, the first step after entering play moves only 1% of the way to the new
		// pose, and later steps move up to about 15%.
		if(gameSlerp < .15f){
			gameSlerp +=.001f;
		}
		transform.rotation = Quaternion.Slerp(startRot,endRot,gameSlerp);
		transform.position = Vector3.Slerp(lastPos,transform.position,gameSlerp);
		}else if(masterScript.topMenu){
		// The overhead view at (-70,100,-70), pitched 45 and turned 45 degrees, is approached at a
		// fixed 1% per step.
		Quaternion startRot = transform.rotation;
		Vector3 lastPos = transform.position;	
		transform.position = new Vector3(-70,100,-70);
		transform.eulerAngles = new Vector3(45,45,0);
		
		Quaternion endRot = transform.rotation;
		Vector3 newPos = transform.position;
		transform.rotation = Quaternion.Slerp(startRot,endRot,.01f);
		transform.position = Vector3.Slerp(lastPos,newPos,.01f);
		exitSlerp = .01f;
		}else{
		gameSlerp = .01f;
		Quaternion startRot = transform.rotation;
		Vector3 lastPos = transform.position;
		
		transform.position = new Vector3(0,0,0);
		// The menu yaw comes from MasterScript.currentMenuRot.
		transform.eulerAngles = new Vector3(2,masterScript.currentMenuRot,0);
		
		Quaternion endRot = transform.rotation;
		
		if(exitSlerp < .1f){
			exitSlerp +=.001f;
		}
		transform.rotation = Quaternion.Slerp(startRot,endRot,exitSlerp);
		// The camera is moved back 45 units after the rotation blend, so the offset follows the
		// blended facing.
		transform.Translate(0,0,-45);
		
		Vector3 newPos = transform.position;
		
		// Once exitSlerp reaches .1 the position is no longer blended and stays at newPos.
		if(exitSlerp < .1f){
			transform.position = Vector3.Slerp(lastPos,newPos,exitSlerp);
		}
		Ray theRay = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
		RaycastHit hit = new RaycastHit();
		// Layer 11 holds selectable items. Hovering scales an item to 1.3, and a click on an item
		// already at 1.3 (so hovered just before) prints its selection and starts play.
		int layerMask = 1<<11;
		if(Physics.Raycast(theRay,out hit,50,layerMask)){
			if(!Input.GetButton("LeftMouse")){
			hit.collider.gameObject.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			}else{
				if(hit.collider.gameObject.transform.localScale.x == 1.3f){
					MenuItemScript mScript = (MenuItemScript)hit.collider.gameObject.GetComponent("MenuItemScript");
					print(mScript.selected);
					masterScript.playing = true;
				}
			}
		}
		// Items on layer 12 only grow to 1.5 on hover and have no click action here.
		layerMask = 1<<12;
		if(Physics.Raycast(theRay,out hit,50,layerMask)){
			if(!Input.GetButton("LeftMouse")){
			hit.collider.gameObject.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			}
		}
		
		Debug.DrawRay(theRay.origin, theRay.direction*10, Color.yellow);
		}
	}

	
	/// <summary>
	/// Plays the clip on this object's audio source, replacing its current clip, at the given
	/// volume scaled by MasterScript.gameVolume.
	/// </summary>
	public void playLongSound(AudioClip soundClip, float xvolume, float xpitch) {
		audio.volume = xvolume;
		audio.pitch = xpitch;
		audio.clip = soundClip;
		audio.volume *= masterScript.gameVolume;
		audio.Play();
	}
}
