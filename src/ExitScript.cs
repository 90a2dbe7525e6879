/*
 * Runs a level's exit door. Each physics step it measures the player's distance, and when the
 * player is within 1.5 units and has this door's rotation and axis, it opens the door (spending a
 * key if the door is locked) and takes any teddy the player carries. While the door is open, a
 * down or Exit input completes the level: it updates the MasterScript counters, the current level
 * item and the saved PlayerPrefs stats, then ends play. When the player's dying flag clears, the
 * door goes back to its starting state.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

	public bool locked;
	/// <summary>
	/// Holds the locked value the door starts with, which is restored on each respawn.
	/// </summary>
	private bool startLocked;
	
	public bool hasTeddy;
	
	public Vector3 exitAxis;
	public float exitRot;
	
	private GameObject thePlayer;
	private PlayerScript playerScript;
	
	private float xx;
	private float yy;
	private float zz;
	private float theDistance;
	
	public bool open;
	
	private GameObject lockMesh;
	private GameObject lockplane;
	
	private GameObject teddyMesh;
	
	/// <summary>
	/// Set while the player is dying, so the reset runs once, on the first step after dying ends.
	/// </summary>
	private bool readyRespawn;
	
	private MasterScript masterScript;
	
	void Start () {
	
		startLocked = locked;
		GameObject theMaster = GameObject.Find("_masterController");
		masterScript = (MasterScript)theMaster.GetComponent("MasterScript");
		thePlayer = GameObject.Find("Player");
		lockMesh = GameObject.Find("DoorLock");
		lockplane = GameObject.Find("DoorLockPlane");
		teddyMesh = GameObject.Find("DoorTeddy");
		playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
		
		if(!locked)
		{
			lockMesh.renderer.enabled = false;
			lockplane.renderer.enabled = false;
		}
		
		teddyMesh.renderer.enabled = false;
	}
	
	void FixedUpdate () {
		
		xx = thePlayer.transform.position.x - transform.position.x;
		yy = thePlayer.transform.position.y - transform.position.y;
		zz = thePlayer.transform.position.z - transform.position.z;
		theDistance = Mathf.Sqrt( (xx * xx) + (yy * yy) + (zz * zz) );
		
		if(playerScript.dying)
		{
			readyRespawn = true;
		}
		else if(readyRespawn)
		{
			readyRespawn = false;
			animation.Play("closed");
			open = false;
			hasTeddy = false;
			locked = startLocked;
			teddyMesh.renderer.enabled = false;
			
			if(!locked)
			{
				lockMesh.renderer.enabled = false;
				lockplane.renderer.enabled = false;
			}
			else
			{
				lockMesh.renderer.enabled = true;
				lockplane.renderer.enabled = true;
			}
		}
		
		// The player's localRot and fixedAxis must equal this door's exactly; being close is not
		// enough.
		if(theDistance < 1.5f && playerScript.localRot == exitRot && playerScript.fixedAxis == exitAxis)
		{
			if(locked)
			{
				if(playerScript.hasKey)
				{
					if(!open)
					{
						masterScript.playSound("OPEN");
						playerScript.hasKey = false;
						animation.Play("open");
						lockMesh.renderer.enabled = false;
						lockplane.renderer.enabled = false;
					}
					
					open = true;
				}
			}
			else
			{
				if(!open)
				{
					animation.Play("open");
					masterScript.playSound("OPEN");
				}
				
				open = true;
			}
			
			// The teddy is handed over whenever the player is in range, even if a locked door
			// stays shut.
			if(playerScript.hasTeddy)
			{
				masterScript.playSound("DELIVER");
				teddyMesh.renderer.enabled = true;
				playerScript.hasTeddy = false;
				hasTeddy = true;
			}
			
			if(open)
			{
				// Horizontal input must stay between -0.5 and 0.5, so a sideways move doesn't
				// count as an exit press.
				if(Input.GetAxis("Horizontal") < 0.5 && Input.GetAxis("Horizontal") > -0.5)
				{
					if(Input.GetAxis("Vertical") < -0.5 || Input.GetButton("Exit"))
					{
						// The level is counted only the first time it is finished.
						if(!masterScript.currentLevelItem.levelDone){masterScript.levelsDone++;}
						//------complete level------
						playerScript.dying = true;
						// Completion reuses the dying flag set just above, so this door and any
						// keys reset once that flag clears.
						playerScript.levelSelectReset = 10;
						
						masterScript.currentLevelItem.levelDone = true;
						
						if(hasTeddy)
						{
							if(!masterScript.currentLevelItem.teddyDone){masterScript.teddiesDone++;}
							masterScript.currentLevelItem.teddyDone = true;
							// A saved 2 means level plus teddy. A saved 1 means level only, and it
							// never overwrites a stored 2.
							PlayerPrefs.SetInt ("LEVELSTATS" + masterScript.currentLevelItem.menuNumber.ToString(), 2);
						}
						else if(PlayerPrefs.GetInt ("LEVELSTATS" + masterScript.currentLevelItem.menuNumber.ToString()) != 2)
						{
							PlayerPrefs.SetInt ("LEVELSTATS" + masterScript.currentLevelItem.menuNumber.ToString(), 1);
						}
						
						GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>().SendStat("LevelsCompleted", masterScript.levelsDone);
						GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>().SendStat("TeddiesFound", masterScript.teddiesDone);
						masterScript.playing = false;
					}
				}
			}
		}
	}
}
