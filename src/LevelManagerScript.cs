/*
 * Loads one level prefab at a time and lets the player pick a level from the menu. Each physics
 * step it turns Jump or Enter into one press per hold. The first press leaves the top menu; later
 * presses pick the menu position nearest the camera. A new pick, or an outside change to
 * MasterScript.currentLevelInt, destroys the current level, and the matching prefab is built on
 * the next step. Picking the level already loaded starts play.
 */
using UnityEngine;
using System.Collections;

public class LevelManagerScript : MonoBehaviour {

	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
	public GameObject level11;
	public GameObject level12;
	public GameObject level13;
	public GameObject level14;
	public GameObject level15;
	
	private GameObject theLevel;
	private MasterScript masterScript;
	private int currentLoadedLevel;
	
	private CamScript camScript;
	
	private GameObject theCam;
	
	private bool loadNextLevel;
	
	private bool selectionMade;
	/// <summary>
	/// Cleared on a press and restored only once both buttons are released, so a held button acts
	/// once.
	/// </summary>
	private bool allowSelection = true;
	
	
	// Use this for initialization
	void Start () {
		
		
		// Level 1 is always built first, whatever currentLevelInt holds.
		theLevel = (GameObject)Instantiate(level1);
		
		GameObject theMaster = GameObject.Find("_masterController");
		masterScript = (MasterScript)theMaster.GetComponent("MasterScript");
		
		theCam = GameObject.Find("Main Camera");
		camScript = (CamScript)theCam.GetComponent("CamScript");
		currentLoadedLevel = masterScript.currentLevelInt;
		
	}
	
	void FixedUpdate () {
		
		if(allowSelection)
		{
			if(Input.GetButton("Jump") || Input.GetButton("Enter"))
			{
		    	selectionMade = true;
				// On the top menu, the press only leaves the menu and is not treated as a level
				// pick.
				if(!masterScript.playing && masterScript.topMenu)
				{
					masterScript.topMenu = false;
					selectionMade = false;
				}
		    	allowSelection = false;
			}
		}
		if(!Input.GetButton("Jump") && !Input.GetButton("Enter"))
		{
			selectionMade = false;
			allowSelection = true;
		}
		
		if(!masterScript.playing && !masterScript.topMenu)
		{
		
			if(loadNextLevel)
			{
				// The camera targets are emptied before the new level is built.
				camScript.camTargets = new ArrayList();
				loadNextLevel = false;
				// Values 1 to 15 map to level1 to level15; any other value, including 0, builds
				// level1.
				switch(currentLoadedLevel)
				{
				case 1:
					theLevel = (GameObject)Instantiate(level1);
					break;
				
				case 2:
					theLevel = (GameObject)Instantiate(level2);
					break;
				
				case 3:
					theLevel = (GameObject)Instantiate(level3);
					break;
				
				case 4:
					theLevel = (GameObject)Instantiate(level4);
					break;
				
				case 5:
					theLevel = (GameObject)Instantiate(level5);
					break;
				
				case 6:
					theLevel = (GameObject)Instantiate(level6);
					break;
					
				case 7:
					theLevel = (GameObject)Instantiate(level7);
					break;
					
				case 8:
					theLevel = (GameObject)Instantiate(level8);
					break;
					
				case 9:
					theLevel = (GameObject)Instantiate(level9);
					break;
					
				case 10:
					theLevel = (GameObject)Instantiate(level10);
					break;
					
				case 11:
					theLevel = (GameObject)Instantiate(level11);
					break;
					
				case 12:
					theLevel = (GameObject)Instantiate(level12);
					break;
					
				case 13:
					theLevel = (GameObject)Instantiate(level13);
					break;
					
				case 14:
					theLevel = (GameObject)Instantiate(level14);
					break;
					
				case 15:
					theLevel = (GameObject)Instantiate(level15);
					break;
					
				default:
					theLevel = (GameObject)Instantiate(level1);
					break;
				}
			}
			
			if(masterScript.currentLevelInt != currentLoadedLevel)
			{
				currentLoadedLevel = masterScript.currentLevelInt;
				loadNextLevel = true;
				// The load itself happens on a later step, through loadNextLevel.
				Destroy(theLevel);
			}
			
			if(selectionMade)
			{
				selectionMade = false;
				int theNearestIndex = 0;
				// Positions 1000 or more units from the camera are ignored; if none is closer, the
				// index stays 0.
				float theNearestMag = 1000;
				for(int t = 0; t < masterScript.menuPositions.Count; t++)
				{
					Vector3 theDiff = (Vector3)masterScript.menuPositions[t];
					theDiff -= theCam.transform.position;
					if(theDiff.magnitude < theNearestMag)
					{
						theNearestMag = theDiff.magnitude;
						// Menu indices are 1-based, so a nearest entry at t = 2 picks level 3.
						theNearestIndex = t + 1;
					}
				}
				
				if(masterScript.currentLevelInt != theNearestIndex)
				{
					masterScript.currentLevelInt = theNearestIndex;
					currentLoadedLevel = masterScript.currentLevelInt;
					loadNextLevel = true;
					Destroy(theLevel);
				}
				else
				{
					// Choosing the level that is already loaded starts play instead of reloading
					// it.
					masterScript.playing = true;
				}
			}
		}
	}
}
