/*
 * Runs the game's front end from one MonoBehaviour. Start reads saved settings and level progress
 * from PlayerPrefs, builds the two colour swatch textures, applies a quality level and lays out
 * one menu item per level on a wheel. FixedUpdate advances the timed state: fades, the wheel's
 * rotation and snapping, the help toggle and leaving play with Escape. OnGUI draws whatever that
 * state selects, from the string-keyed menu screens to per-level hints, with the fade overlay on
 * top of everything. Options edited in OnGUI live only in fields until the Options Back button
 * calls saveSettings, and playSound sends each effect either to a camera script or to this
 * object's own audio source.
 */
using UnityEngine;
using System.Collections;

public class MasterScript : MonoBehaviour {

	//
	// PERSISTANT VARIABLES
	//

	// Inversion toggles
	public bool invertX					= false;
	public bool invertY					= false;
	
	// Sensitivity modifiers
	public float mouseSensitivity		= 1;
	/// <summary>
	/// Both sensitivities are edited on a 0 to 2 slider and labelled as the value times ten,
	/// rounded, so the default 1 reads as 10.
	/// </summary>
	public float gamePadSensitivity		= 1;
	
	// Colourblind slider options
	public Color redColor				= new Color(0.8f, 0.4f, 0.4f);
	/// <summary>
	/// Rebuilt from the six slider fields in Start and on every OnGUI pass while the Options screen
	/// shows, so a colour assigned another way lasts only until then.
	/// </summary>
	public Color greenColor				= new Color(0.4f, 0.8f, 0.4f);
	/// <summary>
	/// The colours last painted into redTex and greenTex; FixedUpdate repaints a texture only when
	/// its colour differs from these.
	/// </summary>
	private Color redColorLast			= new Color(0.8f, 0.4f, 0.4f);
	private Color greenColorLast		= new Color(0.4f, 0.8f, 0.4f);
	/// <summary>
	/// RGB channels of the red swatch, each held in 0 to 1 by its slider and stored under SLIDER_R,
	/// SLIDER_G and SLIDER_B; the defaults match redColor.
	/// </summary>
	private float sliderR				= 0.8f;
	private float sliderG				= 0.4f;
	private float sliderB				= 0.4f;
	/// <summary>
	/// Channels of the green swatch, stored under SLIDER_BR, SLIDER_BG and SLIDER_BB.
	/// </summary>
	private float sliderBR				= 0.4f;
	private float sliderBG				= 0.8f;
	private float sliderBB				= 0.4f;
	/// <summary>
	/// Start replaces both textures with new 50 by 50 textures filled with one colour, so any
	/// texture assigned beforehand is discarded.
	/// </summary>
	public Texture2D redTex;
	public Texture2D greenTex;
	
	// Graphics quality preference
	private bool Q1						= false;
	private bool Q2						= true;
	private bool Q3						= false;
	private bool Q4						= false;
	private bool Q5						= false;
	
	// Sound volume setting
	public float gameVolume				= 1;
	
	// Number of levels in this game (Constant)
	public int totalLevels				= 12;

	//  Menu variables
	public bool topMenu					= false;
	public bool testing					= false;
	public GUISkin theSkin;
	public GUISkin theSkinB;
	public GameObject menuPrefab;
	public Texture2D theTex;
	public Texture2D logoTex;
	public Texture2D fadeTex;
	
	// Fade variables
	private float fadeAlpha				= 1;
	/// <summary>
	/// While true, FixedUpdate raises fadeAlpha toward 1; once it passes 1 fading stops and the
	/// overlay fades back out.
	/// </summary>
	public bool fading					= false;
	
	// Are we playing a level?
	public PlayerScript playerScript;
	public bool playing					= false;
	
	// Top menu shows a level select, these are used to track that, scrollbuffer is to stop
	// fractures happening when you use keys or gamepad to change rotation
	public MenuItemScript currentLevelItem;
	public MenuItemScript lastLevelItem;
	/// <summary>
	/// Counts fixed steps before another key or stick snap may turn the wheel.
	/// </summary>
	private float scrollBuffer			= 0;
	/// <summary>
	/// This script only counts it down to 0; nothing here sets it above 0.
	/// </summary>
	public int menuChangeDelay			= 0;
	
	// Tracks recent mouse movement
	private float mouseActivity			= 0;
	
	// How many levels and teddies have been completed, stored via playerprefs
	public int levelsDone				= 0;
	public int teddiesDone				= 0;
	
	// Which menu is currently showing
	private string currentTopMenu		= "TOP";
	
	// Other textures and sounds
	public Texture2D conceptImg;
	public Texture2D controlSheet;
	public AudioClip footstepsound;
	public AudioClip landsound;
	public AudioClip teddysound;
	public AudioClip teddydeliversound;
	public AudioClip keysound;
	public AudioClip diesound;
	public AudioClip chargesound;
	public AudioClip arrowsound;

	// Is the controls help being shown?
	private bool helpShown				= false;
	private bool allowHelp				= true;
	
	// Used to limit menu rotation, rotation is kept between maxMenuRot - 90 and -90
	private float maxMenuRot			= 0;
	
	// Current rotation of the level select wheel
	public float currentMenuRot			= 90;
	
	/// <summary>
	/// Opacity of the full-screen concept image; FixedUpdate moves it toward 0.4 in the top menu
	/// and 0 elsewhere, so the 0.6 start drops to 0.4 on the first top-menu step.
	/// </summary>
	private float conceptAlpha			= 0.6f;
	
	// Is the level select wheel allowed to rotate
	public bool allowMenuRotate			= true;
	
	// Which level are we on, for level specific controls
	public int currentLevelInt			= 1;
	
	// Used to keep track of the saved menu item positions
	public ArrayList menuPositions		= new ArrayList();
	
	// Have new levels been added since the last play
	private bool newLevels				= false;
	
	/// <summary>
	/// LEVELCOUNT defaults to totalLevels, so a first run with nothing saved is not flagged; only a
	/// stored count that differs sets newLevels, which shows the notice until Play is pressed.
	/// loadSettings must run before the colours and quality are derived from the slider and Q
	/// fields.
	/// </summary>
	void Start () {
		
		// Checks if there are any new levels, if there are it tells people and stuff
		if (PlayerPrefs.GetInt("LEVELCOUNT", totalLevels) != totalLevels) {
			
			print(PlayerPrefs.GetInt("LEVELCOUNT", totalLevels));
			print ("WOOOHAA");
		
			// Set this levelCount as new, and let the player know
			newLevels = true;
			PlayerPrefs.SetInt("LEVELCOUNT", totalLevels);
		}  else {
			
			print ("its the same, but set it in case");
			
			// Set this levelCount as current anyway, just to help deal with any weird
			// little buggerings
			PlayerPrefs.SetInt("LEVELCOUNT", totalLevels);
		}
		
		// Load saved settings
		loadSettings();
		
		// Start game with fade in :D
		fading = true;
		// Alpha 1 with fading on makes the first FixedUpdate push it past 1, which ends fading, so
		// the screen starts covered and then clears at 0.01 per step, about 100 steps.
		fadeAlpha = 1;
		
		// Set up the colour textures
		redColor = new Color(sliderR, sliderG, sliderB);
		greenColor = new Color(sliderBR, sliderBG, sliderBB);
		// Marking these as already applied keeps FixedUpdate from repainting the textures that are
		// filled just below.
		redColorLast = redColor;
		greenColorLast = greenColor;
		
		// Each texture is filled pixel by pixel, and Apply uploads the changes so the swatches
		// actually show the colour.
		redTex = new Texture2D(50, 50);
		greenTex = new Texture2D(50, 50);
		
		for (int a = 0; a < 50; a ++) {
			for (int b = 0; b < 50; b ++) {
				redTex.SetPixel(a, b, redColor);
				greenTex.SetPixel(a, b, greenColor);
			}
		}
		
		redTex.Apply();
		greenTex.Apply();
		
		// Used for testing the levels
		if (testing) {
			// In testing mode the PlayerScript comes from the object named Player in the scene
			// instead of being assigned.
			GameObject p = GameObject.Find("Player");
			playerScript = (PlayerScript)p.GetComponent("PlayerScript");
		}
		
		// Set antialiasing settings, all sorted by loadSettings()
	    if (Q1) {
	        // Checked in order Q1 to Q5, so if several are true the last one wins, and if none is
	        // true the current quality level is left unchanged.
	        QualitySettings.currentLevel = QualityLevel.Fast;
	    }
	    if (Q2) {
	        QualitySettings.currentLevel = QualityLevel.Simple;
	    }
	    if (Q3) {
	        QualitySettings.currentLevel = QualityLevel.Good;
	    }
	    if (Q4) {
	        QualitySettings.currentLevel = QualityLevel.Beautiful;
	    }
	    if (Q5) {
	        QualitySettings.currentLevel = QualityLevel.Fantastic;
	    }
		
		// Initialise menu in top menu mode
		if (!playing) {
			// Each level gets an item 40 units from the origin, i·π/50 radians (3.6 degrees)
			// apart, with item 0 on the +x axis. menuPositions receives each start position in
			// level order, so index i holds level i + 1's home.
			for (int i = 0; i < totalLevels; i ++) {
				GameObject menuClone = (GameObject) Instantiate(menuPrefab);
				
				Vector3 newPosition = new Vector3(0, 0, 0);
				newPosition.x = 40 * Mathf.Cos(i * Mathf.PI / 50);
				newPosition.z = 40 * Mathf.Sin(i * Mathf.PI / 50);
				// The yaw uses integer arithmetic: for i = 1, 1 * -360 / 100 is -3, and for i = 11
				// it is -39, while the position angles are 3.6 and 39.6 degrees.
				menuClone.transform.eulerAngles = new Vector3(0, i * -360 / 100, 0);
				menuClone.transform.position = newPosition;
				// Ends as the last item's yaw; with totalLevels 12 it is -39, so FixedUpdate later
				// holds the wheel between -129.5 and -90.
				maxMenuRot = i * -360 / 100;
				MenuItemScript msc = (MenuItemScript)menuClone.GetComponent("MenuItemScript");
				
				// Give the menu item its level number
				msc.menuNumber = i + 1;
				
				// Grab saved stats - if 1 the level has been done before, if 2 then the level + teddy has been
				// done. If 0 then it hasn't
				int levelCheck = PlayerPrefs.GetInt("LEVELSTATS" + (i + 1), 0);
				
				// LEVELSTATS values: 0 or missing means not done, 1 level done, 2 level plus
				// teddy; a level adds to levelsDone once for either 1 or 2, and any other value
				// counts nothing.
				if (levelCheck == 1) {
					msc.levelDone = true;
					levelsDone ++;
				}
				if (levelCheck == 2) {
					msc.levelDone = true;
					msc.teddyDone = true;
					levelsDone ++;
					teddiesDone ++;
				}
				
				// Save current position so the menu items have somewhere to head back to
				menuPositions.Add(new Vector3(menuClone.transform.position.x, menuClone.transform.position.y, menuClone.transform.position.z));
				
				// Start with the first level selected
				if (i == 0) {
					// The first level starts selected; FixedUpdate then keeps lastLevelItem
					// following currentLevelItem.
					currentLevelItem = msc;
				}
			}
		}		
	}
	
	/// <summary>
	/// Runs at the fixed physics rate, so every per-step amount here (fade speeds, scroll buffer,
	/// menu delay, wheel turn) is counted in fixed steps, not frames or seconds.
	/// </summary>
	void FixedUpdate () {
		
		// Fade the concept texture in during the top menu and out otherwise
		
		if (topMenu) {
			conceptAlpha += 0.01f;
			
			if (conceptAlpha > 0.4f) {
				conceptAlpha = 0.4f;
			}
		} else {
			conceptAlpha -= 0.03f;
		
			if (conceptAlpha < 0) {
				conceptAlpha = 0;
			}
		}
		
		// Check if the colourblind colours have changed, if they have then make new red and
		// green textures as they're used to help make the game more accessable
		
		if (greenColorLast != greenColor) {
			// The colours change on the Options screen in OnGUI, and the repaint happens here, so
			// a swatch can trail its sliders by a step.
			for (int a = 0; a < 50; a ++) {
				for (int b = 0; b < 50; b ++) {
					greenTex.SetPixel(a, b, greenColor);
				}
			}
			
			greenTex.Apply();
			
			greenColorLast = greenColor;
		}
		
		if (redColorLast != redColor) {
			for (int a = 0; a < 50; a ++) {
				for (int b = 0; b < 50; b ++) {
					redTex.SetPixel(a, b, redColor);
				}
			}
			
			redTex.Apply();
			
			redColorLast = redColor;
		}
		
		// Do a few things if we're in the top menu... and not playing a level
		if (!playing) {
			
			// Level select navigation
			
			if (!topMenu) {
				
				// Menu change delay is to stop the player from diving into a level when they've
				// scrolled or changed views
				if (menuChangeDelay > 0) {
					// Counts down to 0 and then stays there.
					menuChangeDelay --;
				}
				
				// Rotate the menu wheel toward mouse position while it is in the left quarter or right
				// quarter of the screen
				if (allowMenuRotate) {
					if(Input.mousePosition.x > 0 && Input.mousePosition.x < Screen.width) {
						// Left quarter: multi runs from 1 at the left edge to 0 at the quarter
						// line, so the wheel turns by up to +1 per step; at x = w/8, multi is 0.5.
						if (Input.mousePosition.x < Screen.width / 4) {
							float multi = (Input.mousePosition.x / (Screen.width / 4));
							multi = (multi - 1) * -1;
							currentMenuRot += multi;
						}
						if (Input.mousePosition.x > Screen.width - (Screen.width / 4)) {
							// Right quarter: the raw fraction goes 0 to 1 across the quarter,
							// becomes 1 minus that, and the extra decrement makes the net change
							// minus the raw fraction; at x = 7w/8 the wheel moves +0.5 - 1 = -0.5
							// per step, and -1 at the right edge.
							float multi = (Input.mousePosition.x) - ((Screen.width / 4) * 3);
							multi /= (Screen.width / 4);
							multi = (multi - 1) * -1;
							currentMenuRot += multi;
							currentMenuRot -- ;
						}
					}
				}
				
				// Check current mouse activity (or gamepad)
				if (Input.GetAxis("Mouse X") > 0) {
					mouseActivity += Input.GetAxis("Mouse X");
				} else {
					mouseActivity -= Input.GetAxis("Mouse X");
				}
				
				if (Input.GetAxis("Mouse Y") > 0) {
					mouseActivity += Input.GetAxis("Mouse Y");
				} else {
					mouseActivity -= Input.GetAxis("Mouse Y");
				}
				
				// Adding each axis's magnitude and halving every step gives a decaying measure: a
				// steady input m per step settles at m, so only movement summing to more than
				// about 5 per step re-enables wheel rotation.
				mouseActivity *= 0.5f;
				
				if (mouseActivity > 5) {
					allowMenuRotate = true;
				}
				
				// Scroll left/right with a snap - scrollBuffer is to stop the wheel
				// from flicking and incrementing rotation superfast.
				if (scrollBuffer <= 0) {
					// A snap moves 3.6 degrees (one item) and then rounds to the nearest multiple
					// of 3.6; e.g. -92 becomes -95.6, and -95.6 / 3.6 = -26.56 rounds to -27,
					// giving -97.2.
					if (Input.GetAxis("Horizontal") > 0.05f) {
						currentMenuRot -= (360f / 100);
						// Held input repeats a snap every 11 steps: the buffer counts 10 down to
						// 0, and the step that finds it at 0 snaps again.
						scrollBuffer = 10;
						
						currentMenuRot /= (360f / 100);
						currentMenuRot = Mathf.Round(currentMenuRot);
						currentMenuRot *= (360f / 100);
						
					}
					else if (Input.GetAxis("Horizontal") < -0.05f) {
						currentMenuRot += (360f / 100);
						scrollBuffer = 10;
						
						currentMenuRot /= (360f / 100);
						currentMenuRot = Mathf.Round(currentMenuRot);
						currentMenuRot *= (360f / 100);
					}
				} else {
					// Releasing the axis fully drops the buffer to -1, so the next press snaps at
					// once.
					if (Input.GetAxis("Horizontal") == 0) {
						scrollBuffer = 0;
					}
					scrollBuffer --;
				}
				
				// If we're out of range then snap back in
				if (currentMenuRot < maxMenuRot - 90 - 0.5f) {
					// Clamped to the range maxMenuRot - 90.5 to -90, which with totalLevels 12 is
					// -129.5 to -90.
					currentMenuRot = maxMenuRot - 90 - 0.5f;
				} else if (currentMenuRot > -90) {
					currentMenuRot = -90;
				}
				
				// Mark last level selected (only when the currentlevel and last level change)
				if (currentLevelItem != null) {
					// When the selection changes, the previously selected item is deselected and
					// its scale reset to 1 before lastLevelItem takes the new one; on the first
					// pass lastLevelItem just adopts the current item.
					if (lastLevelItem != null) {
						if (lastLevelItem != currentLevelItem) {
							lastLevelItem.selected = false;
							lastLevelItem.gameObject.transform.localScale = new Vector3(1, 1, 1);
							lastLevelItem = currentLevelItem;
						}
					} else {
						lastLevelItem = currentLevelItem;
					}
				}
				
				
			} else {
				
				// In the top menu the wheel doesn't rotate
				allowMenuRotate = false;
				
			}
		} else {
			
			// What happens whilst playing :D
			
			allowMenuRotate = false;
			
			// Go back to the level select
			if (Input.GetButton("Escape")) {
				// Escape ends play here and sets the player's dying flag and levelSelectReset to
				// 10; while playerScript.dying is set, the next fade that passes 1 also sets
				// finishedDying.
				playing = false;
				
				playerScript.dying = true;
				playerScript.levelSelectReset = 10;
			}
		}
		
		// Go through the help toggling procedure
		
		if (allowHelp && Input.GetButton("ShowHelp")) {
			// allowHelp is cleared on each toggle and set again only once ShowHelp is released, so
			// holding the button toggles once rather than every step.
			helpShown = !helpShown;
			allowHelp = false;
		}
		
		if (!Input.GetButton("ShowHelp")) { 
			allowHelp = true;
		}
		
		if (!playing) {
			// Outside play the sheet is forced off and allowHelp cleared, so a ShowHelp held when
			// play starts toggles nothing until it is released.
			helpShown = false;
			allowHelp = false;
		}
		
		// Fade in and out if you're fading :D
		
		if (fading) {
			// Fading in rises at 0.02 per step, so from 0 it takes about 50 steps to pass 1 and
			// end the fade.
			fadeAlpha += 0.02f;
			if (fadeAlpha > 1) {
				
				if (playerScript.dying) {
					playerScript.finishedDying = true;
				}
				
				fading = false;
			}
		} else {
			// Otherwise the overlay falls at 0.01 per step; the clamps below keep it within 0 to
			// 1.
			if (fadeAlpha >= 0) {
				fadeAlpha -= 0.01f;
			}
		}
		
		if (fadeAlpha < 0) {
			fadeAlpha = 0;
		}
		
		if (fadeAlpha > 1) {
			fadeAlpha = 1;
		}
		
		
	}
	
	/// <summary>
	/// Draw order sets the layering: concept image first, then menus or hints, then the help sheet,
	/// and the fade overlay last over all of it. Every tinted draw saves GUI.color and restores it
	/// so later controls are not left translucent.
	/// </summary>
	void OnGUI () {
		
		// Keep the current colour so transparency can be restored
		Color currentColor = GUI.color;
		Color tempColor = currentColor;
		
		tempColor.a = conceptAlpha;
		GUI.color = tempColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), conceptImg);
		GUI.color = currentColor;
		
		if (topMenu) {
			
			// Menu top and bottom bars and logo
			
			GUI.DrawTexture(new Rect(-100, -2, Screen.width + 200, 110), theTex);
			// Mirrors the top bar at the bottom: its rect starts just past the bottom edge and its
			// negative height reaches 110 pixels back up.
			GUI.DrawTexture(new Rect(-100, Screen.height + 2, Screen.width + 200, -110), theTex);
			
			// currentTopMenu is a string state with TOP, OPTIONS, CONTROLS, ABOUT, CLEARSAVE and
			// CLEARED; buttons switch screens by setting it, and the next pass draws the new
			// screen.
			if (currentTopMenu == "TOP") {
				GUI.DrawTexture(new Rect(Screen.width / 2 - 142, 10, 285, 72), logoTex);
				
				if (newLevels) {
					GUI.Label(new Rect(Screen.width / 4 - 50, Screen.height - 80, 100, 20), "New Levels Added!", theSkinB.label);
				}
				
				// Play leaves the top menu for the level wheel and clears the new-levels notice.
				if (GUI.Button(new Rect(Screen.width / 4 - 75, Screen.height - 60, 150, 30), "Play", theSkin.button)) {
					topMenu = false;
					newLevels = false;
				} 
				
				if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height - 60, 150, 30), "Options", theSkin.button)) {
					currentTopMenu = "OPTIONS";
				}
				
				if (GUI.Button(new Rect(Screen.width / 4 + Screen.width / 2 - 75, Screen.height - 60, 150, 30), "About", theSkin.button)) {
					currentTopMenu = "ABOUT";
				}
			}
			
			else if (currentTopMenu == "OPTIONS") {
				
				tempColor.a = 0.8f;
				GUI.color = tempColor;
				// fadeTex at 0.8 alpha dims everything behind the panel; each sub-screen repeats
				// this pattern.
				GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), fadeTex);
				GUI.color = currentColor;
				
				GUI.Label(new Rect(Screen.width / 2 - 50, 20, 100, 50), "Options", theSkin.label);
				
				GUI.Label(new Rect(Screen.width / 2 - 375, 70, 5, 5), "Adjust the sliders until you can distinguish between the two colours:", theSkinB.label);

				sliderR = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 300, 100, 200, 15), sliderR, 0.0f, 1.0f);
				GUI.Label(new Rect(Screen.width / 2 - 315, 95, 5, 5), "R:", theSkinB.label);
				sliderG = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 300, 120, 200, 15), sliderG, 0.0f, 1.0f);
				GUI.Label(new Rect(Screen.width / 2 - 315, 115, 5, 5), "G:", theSkinB.label);
				sliderB = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 300, 140, 200, 15), sliderB, 0.0f, 1.0f);
				GUI.Label(new Rect(Screen.width / 2 - 315, 135, 5, 5), "B:", theSkinB.label);
				
				GUI.DrawTexture(new Rect(Screen.width / 2 - 90, 100, 50, 50), redTex);
				
				sliderBR = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 300, 175, 200, 15), sliderBR, 0.0f, 1.0f);
				GUI.Label(new Rect(Screen.width / 2 - 315, 170, 5, 5), "R:", theSkinB.label);
				sliderBG = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 300, 195, 200, 15), sliderBG, 0.0f, 1.0f);
				GUI.Label(new Rect(Screen.width / 2 - 315, 190, 5, 5), "G:", theSkinB.label);
				sliderBB = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 300, 215, 200, 15), sliderBB, 0.0f, 1.0f);
				GUI.Label(new Rect(Screen.width / 2 - 315, 210, 5, 5), "B:", theSkinB.label);
				
				GUI.DrawTexture(new Rect(Screen.width / 2 - 90, 175, 50, 50), greenTex);
				
				// Rebuilt from the sliders on every pass while Options is showing; FixedUpdate
				// then repaints the swatches.
				redColor = new Color(sliderR, sliderG, sliderB);
				greenColor = new Color(sliderBR, sliderBG, sliderBB);
				
				GUI.Label(new Rect(Screen.width / 2 - 245, 310, 5, 5), "Sound Volume:", theSkinB.label);
				// Volume ranges 0 to 11 and is labelled as a percentage, so 1 shows 100% and 11
				// shows 1100%.
				gameVolume = GUI.HorizontalSlider (new Rect(Screen.width / 2 - 300, 340, 200, 15), gameVolume, 0.0f, 11.0f);
				GUI.Label(new Rect(Screen.width / 2 - 300, 345, 5, 5), Mathf.Round(gameVolume * 100).ToString() + "%", theSkinB.label);
				
				GUI.Label(new Rect(Screen.width / 2 + 155, 310, 5, 5), "Mouse Sensitivity:", theSkinB.label);
				mouseSensitivity = GUI.HorizontalSlider (new Rect(Screen.width / 2 + 100, 340, 200, 15), mouseSensitivity, 0.0f, 2.0f);
				GUI.Label(new Rect(Screen.width / 2 + 100, 345, 5, 5), Mathf.Round(mouseSensitivity * 10).ToString(), theSkinB.label);
				
				GUI.Label(new Rect(Screen.width / 2 + 145, 360, 5, 5), "Gamepad Sensitivity:", theSkinB.label);
				gamePadSensitivity = GUI.HorizontalSlider (new Rect(Screen.width / 2 + 100, 390, 200, 15), gamePadSensitivity, 0.0f, 2.0f);
				GUI.Label(new Rect(Screen.width / 2 + 100, 395, 5, 5), Mathf.Round(gamePadSensitivity * 10).ToString(), theSkinB.label);
				
				invertX = GUI.Toggle(new Rect(Screen.width / 2 + 170, 425, 100, 15), invertX, "Invert X", theSkinB.toggle);
				invertY = GUI.Toggle(new Rect(Screen.width / 2 + 170, 445, 100, 15), invertY, "Invert Y", theSkinB.toggle);
				
				GUI.Label(new Rect(Screen.width / 2 + 120, 70, 5, 5), "Select anti-alias settings:", theSkinB.label);
				
				bool prevQ = false;
				
				// Each toggle acts as part of a radio group: switching one on clears the others,
				// and clicking the checked one to turn it off is undone through prevQ, so a
				// checked choice stays checked.
				if (Q1) { prevQ = true; } else {prevQ = false;}
				Q1 = GUI.Toggle(new Rect(Screen.width / 2 + 150, 115, 100, 15), Q1, "0x (Fast)", theSkinB.toggle);
				if (Q1) { Q2 = Q3 = Q4 = Q5 = false; } else if (prevQ) { Q1 = true; }
				
				if (Q2) { prevQ = true; } else {prevQ = false;}
				Q2 = GUI.Toggle(new Rect(Screen.width / 2 + 150, 135, 100, 15), Q2, "2x (Simple)", theSkinB.toggle);
				if (Q2) { Q1 = Q3 = Q4 = Q5 = false; } else if (prevQ) { Q2 = true; }
				
				if (Q3) { prevQ = true; } else {prevQ = false;}
				Q3 = GUI.Toggle(new Rect(Screen.width / 2 + 150, 155, 100, 15), Q3, "4x (Good)", theSkinB.toggle);
				if (Q3) { Q2 = Q1 = Q4 = Q5 = false; } else if (prevQ) { Q3 = true; }
				
				if (Q4) { prevQ = true; } else {prevQ = false;}
				Q4 = GUI.Toggle(new Rect(Screen.width / 2 + 150, 175, 100, 15), Q4, "6x (Beautiful)", theSkinB.toggle);
				if (Q4) { Q2 = Q3 = Q1 = Q5 = false; } else if (prevQ) { Q4 = true; }
				
				if (Q5) { prevQ = true; } else {prevQ = false;}
				Q5 = GUI.Toggle(new Rect(Screen.width / 2 + 150, 195, 100, 15), Q5, "16x (Fantastic)", theSkinB.toggle);
				if (Q5) { Q2 = Q3 = Q4 = Q1 = false; } else if (prevQ) { Q5 = true; }
				
				// Reset only changes fields; nothing reaches PlayerPrefs, and the quality level is
				// not applied, until Back runs.
				if (GUI.Button(new Rect(Screen.width / 2 - 310, 400, 220, 40), "Reset settings to default", theSkinB.button)) {
					Q1 = false;
					Q2 = true;
					Q3 = false;
					Q4 = false;
					Q5 = false;
					
					invertX = false;
					invertY = false;
					gameVolume = 1;
					mouseSensitivity = 1;
					gamePadSensitivity = 1;
					
					sliderR = 0.8f;
					sliderG = 0.4f;
					sliderB = 0.4f;
					
					sliderBR = 0.4f;
					sliderBG = 0.8f;
					sliderBB = 0.4f;
				}
				
				if (GUI.Button(new Rect(Screen.width / 2 - 310, 460, 220, 40), "Clear saved settings and progress", theSkinB.button)) {
					currentTopMenu = "CLEARSAVE";
				}
				
				if (GUI.Button(new Rect(Screen.width /2 + 100, 475, 200, 30), "Review Controls", theSkinB.button)) {
					currentTopMenu = "CONTROLS";
				}

				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 60, 100, 30), "Back", theSkin.button)) {
					
					// Back applies the chosen quality with the same mapping as Start, writes all
					// settings, and returns to TOP.
					if (Q1) {
				        QualitySettings.currentLevel = QualityLevel.Fast;
				    }
				    if (Q2) {
				        QualitySettings.currentLevel = QualityLevel.Simple;
				    }
				    if (Q3) {
				        QualitySettings.currentLevel = QualityLevel.Good;
				    }
				    if (Q4) {
				        QualitySettings.currentLevel = QualityLevel.Beautiful;
				    }
				    if (Q5) {
				        QualitySettings.currentLevel = QualityLevel.Fantastic;
				    }
				    print (QualitySettings.currentLevel);
					
					saveSettings();
					currentTopMenu = "TOP";
				}
			}
			
			else if (currentTopMenu == "CONTROLS") {
				
				tempColor.a = 0.8f;
				GUI.color = tempColor;
				GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), fadeTex);
				GUI.color = currentColor;

				GUI.DrawTexture(new Rect(Screen.width / 2 - 400, 0, 800, 600), controlSheet);
				
				GUI.Label(new Rect(Screen.width / 2 - 50, 20, 100, 50), "Review Controls", theSkin.label);
				
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 60, 100, 30), "Back", theSkin.button)) {
					currentTopMenu = "OPTIONS";
				}
				
			}
			
			else if (currentTopMenu == "ABOUT") {
				
				tempColor.a = 0.8f;
				GUI.color = tempColor;
				GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), fadeTex);
				GUI.color = currentColor;
				
				GUI.Label(new Rect(Screen.width / 2 - 50, 20, 100, 50), "About", theSkin.label);
				
				GUI.Label(new Rect(Screen.width / 2 - 100, 100, 400, 400), "BOXGAME by Jane Doe\nwww.developer.example\n\n\n'Acknowledge' font by Jack Stone\nwww.fonts.example\n\n\nSpecial thanks to:\nEveryone in #unity3d (especially someUser)\nthe discoverable games team\nMy watchers on deviantArt\nand others\n\n\nBased on student prototype 'QB' by:\nMark Hill\nPaul Young\nIan Ross\nNeil Ford\nRay Cole\nJane Doe\nOwen Price\nDan Shaw\nLeo Grant", theSkinB.label);
				
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 480, 200, 30), "Click here to find out more", theSkinB.button)) {
					Application.OpenURL("http://www.developer.example/blog/?p=31");
				}
				
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 60, 100, 30), "Back", theSkin.button)) {
					currentTopMenu = "TOP";
				}
			}
			
			else if (currentTopMenu == "CLEARSAVE") {
				
				tempColor.a = 0.8f;
				GUI.color = tempColor;
				GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), fadeTex);
				GUI.color = currentColor;
				
				GUI.Label(new Rect(Screen.width / 2 - 50, 20, 100, 50), "CLEAR SAVE", theSkin.label);
				
				GUI.Label(new Rect(Screen.width / 2 - 100, 200, 400, 400), "This will clear all of your settings and\ngame progress stored on this computer,\nare you sure you want to do that?", theSkinB.label);
				
				if (GUI.Button(new Rect(Screen.width / 2 - 100, 260, 90, 40), "Yes", theSkinB.button)) {
					// DeleteAll removes every PlayerPrefs key, so LEVELCOUNT and the LEVELSTATS
					// progress go along with the options.
					PlayerPrefs.DeleteAll();
					currentTopMenu = "CLEARED";
				}
				
				if (GUI.Button(new Rect(Screen.width / 2 + 10, 260, 90, 40), "No", theSkinB.button)) {
					currentTopMenu = "OPTIONS";
				}
				
				
			}
			
			else if (currentTopMenu == "CLEARED") {
				
				// No button leads out of CLEARED, so this screen stays up.
				tempColor.a = 0.8f;
				GUI.color = tempColor;
				GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), fadeTex);
				GUI.color = currentColor;
				
				GUI.Label(new Rect(Screen.width / 2 - 50, 20, 100, 50), "CLEARED", theSkin.label);
				
				GUI.Label(new Rect(Screen.width / 2 - 100, 200, 400, 400), "All data has been cleared.\nif you wish to play again please refresh the webpage.", theSkinB.label);
				
			}
			
		} else if (!playing) {
			// The level wheel view shows the counts gathered in Start and a Back button to the top
			// menu; the teddy count appears only once it is above 0.
			GUI.Label(new Rect(10, 5, 100, 20), levelsDone + " Levels Completed", theSkinB.label);
			if (teddiesDone > 0) {
				GUI.Label(new Rect(10, 20, 100, 20), teddiesDone + " Teddies Found", theSkinB.label);
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 50, 5, 100, 30), "Back", theSkin.button)) {
				topMenu = true;
			}
		}
		
		// Render level specific help
		
		else if (!testing && playing) {
			// Hints exist only for levels 1 to 6 and are skipped in testing mode; each depends on
			// playerScript.fixedAxis and, for some, the player's position or localRot.
			if (currentLevelInt == 1) {
				if (playerScript.fixedAxis == new Vector3(0,0,-1)) {
					Vector3 playerCoords = playerScript.gameObject.transform.position;
					if (playerCoords.y > 0) {
						GUI.Label(new Rect(10, 4, 360, 20), " To move Left:   press the left key, A key, or gamepad stick", theSkinB.textField);
					}
				}
				if (playerScript.fixedAxis == new Vector3(-1,0,0)) {
					Vector3 playerCoords = playerScript.gameObject.transform.position;
					if (playerCoords.y < 0) {
						GUI.Label(new Rect(10, 3, 390, 20), " To move Right:   press the right key, D key, or gamepad stick", theSkinB.textField);
					}
				}
				if (playerScript.fixedAxis == new Vector3(1,0,0)) {
					Vector3 playerCoords = playerScript.gameObject.transform.position;
					if (playerCoords.y < 0) {
						GUI.Label(new Rect(10, 3, 390, 20), " To Jump:   press the up key, W key, or 'A' gamepad button", theSkinB.textField);
					}
				}
				if (playerScript.fixedAxis == new Vector3(0,0,1)) {
					Vector3 playerCoords = playerScript.gameObject.transform.position;
					if (playerCoords.x < 0) {
						GUI.Label(new Rect(10, 3, 390, 20), " To use an exit:   press the down key, S key,  or gamepad stick", theSkinB.textField);
					}
				}
			}
			
			if (currentLevelInt == 2) {
				if (playerScript.fixedAxis == new Vector3(0,0,-1)) {
					GUI.Label(new Rect(10, 3, 390, 20), " To quit a level:   press the Esc key, or 'start' gamepad button", theSkinB.textField);
				}
			}
			
			if (currentLevelInt == 3) {
				if (playerScript.fixedAxis == new Vector3(0,0,-1)) {
					if (playerScript.localRot == 0) {
						GUI.Label(new Rect(10, 3, 390, 65), " To look around:\n  click and drag with the left mouse button,\n  hold the left gamepad shoulder button and move the right stick,\n  or hold shift and press the movement keys", theSkinB.textField);
					} else {
						GUI.Label(new Rect(10, 3, 400, 50), " For a view of the whole level:\n  click and drag with the middle mouse button,\n  or hold the right gamepad shoulder button and move the right stick", theSkinB.textField);
					}
				}
			}
			
			if (currentLevelInt == 4) {
				if (playerScript.fixedAxis == new Vector3(0,0,-1)) {
					if (playerScript.localRot != 0 && playerScript.localRot != 180) {
						Vector3 playerCoords = playerScript.gameObject.transform.position;
						if (playerCoords.y > 0) {
							GUI.Label(new Rect(10, 3, 430, 20), " If you get stuck, press the R key, or 'X' gamepad button to reset the level", theSkinB.textField);
						}
					}
				} else {
					GUI.Label(new Rect(10, 3, 430, 20), " to walk: hold the down key, S key, or 'B' Gamepad button when running", theSkinB.textField);
				}
			}
			
			if (currentLevelInt == 5) {
				if (playerScript.fixedAxis == new Vector3(0,0,-1)) {
					GUI.Label(new Rect(10, 3, 425, 20), " To turn on 'precision cam':   press the Tab key, or 'Y' gamepad button", theSkinB.textField);
				} else {
					GUI.Label(new Rect(10, 3, 430, 20), " If you get stuck, press the R key, or 'X' gamepad button to reset the level", theSkinB.textField);
				}
			}
			
			if (currentLevelInt == 6) {
				if (playerScript.fixedAxis == new Vector3(0,0,-1)) {
					GUI.Label(new Rect(10, 3, 490, 20), " Final Note: review the controls by pressing the Enter key or 'Back' gamepad button", theSkinB.textField);
				}
			}
		}
		
		// The sheet overlays the level during play; its Back button and the ShowHelp toggle both
		// clear helpShown.
		if (playing && helpShown) {
			tempColor.a = 0.8f;
			GUI.color = tempColor;
			GUI.DrawTexture(new Rect(Screen.width / 2 - 400, 0, 800, 600), controlSheet);
			GUI.color = currentColor;
			
			GUI.Label(new Rect(Screen.width / 2 - 50, 20, 100, 50), "Review Controls", theSkin.label);
			
			if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 60, 100, 30), "Back", theSkin.button)) {
				helpShown = false;
			}
		}
		
		// Drawn last, so at alpha 1 the overlay hides everything drawn before it, menus included.
		tempColor.a = fadeAlpha;
		GUI.color = tempColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTex);
		GUI.color = currentColor;
	}
	
	// Sound effects, changes pitch for some of the effects
	
	public void playSound (string whichSound) {
		// Volume and pitch are reset to 1 on every call, so a name that matches no branch still
		// resets them and plays nothing; each name matches at most one branch.
		if (!testing) {
			audio.volume = 1.0f;
			audio.pitch = 1.0f;
			
			if (whichSound == "KEY") {
				// KEY, DIE, ARROW and CHARGE go to CamScript.playLongSound on the object named
				// Main Camera, found again on each call; for KEY the last argument is audio.pitch,
				// which is 1 right after the reset.
				GameObject cameraMonster = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript)cameraMonster.GetComponent("CamScript");
	            camScript.playLongSound(keysound, 0.5f, audio.pitch);
			}
			
			if (whichSound == "DIE") {
				GameObject cameraMonster = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript)cameraMonster.GetComponent("CamScript");
	            camScript.playLongSound(diesound, 0.4f, 2);
			}
			
			if (whichSound == "ARROW") {
				GameObject cameraMonster = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript)cameraMonster.GetComponent("CamScript");
	            camScript.playLongSound(arrowsound, 0.6f, Random.Range(0.9f, 1.1f));
			}
			
			if (whichSound == "CHARGE") {
				GameObject cameraMonster = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript)cameraMonster.GetComponent("CamScript");
	            camScript.playLongSound(chargesound, 0.3f, 1);
			}
			
			// The remaining sounds use this object's audio source, scaled by gameVolume after the
			// base volume is set; TEDDY and OPEN keep the reset base of 1, so at gameVolume 1 they
			// play at full volume.
			if (whichSound == "LAND") {
				audio.pitch = 0.35f;
	            audio.volume = 0.4f;
				audio.volume *= gameVolume;
				audio.clip = footstepsound;
	            audio.Play ();
			}
			if (whichSound == "STEP") {
	            // Pitch varies randomly between 0.9 and 1.1 so repeated steps do not sound
	            // identical.
	            audio.pitch = Random.Range (0.9f,1.1f);
	            audio.volume = 0.2f;
				audio.volume *= gameVolume;
				audio.clip = footstepsound;
	            audio.Play ();
			}
			
			if (whichSound == "TEDDY") {
				audio.clip = teddysound;
				audio.volume *= gameVolume;
	            audio.Play ();
			}
			if (whichSound == "DELIVER") {
	            audio.pitch = 0.35f;
	            audio.volume = 0.4f;
				audio.clip = teddysound;
				audio.volume *= gameVolume;
	            audio.Play ();
			}
			if (whichSound == "JUMP") {
	            audio.pitch = 0.5f;
	            audio.volume = 0.2f;
				audio.clip = teddysound;
				audio.volume *= gameVolume;
	            audio.Play ();
			}

			if (whichSound == "OPEN") {
				audio.clip = landsound;
				audio.pitch = 2;
				audio.volume *= gameVolume;
				audio.Play();
			}
		}
	}
	
	/// <summary>
	/// Defaults equal the field initialisers, so missing keys (first run or after DeleteAll) give
	/// the default settings; booleans are read as ints where 0 is false and any other value true.
	/// </summary>
	private void loadSettings () {
		invertX = PlayerPrefs.GetInt("INVERTX", 0) == 0 ? false : true;
		invertY = PlayerPrefs.GetInt("INVERTY", 0) == 0 ? false : true;
		mouseSensitivity = PlayerPrefs.GetFloat("MOUSESENSE", 1);
		gamePadSensitivity = PlayerPrefs.GetFloat("PADSENSE", 1);
		
		sliderR = PlayerPrefs.GetFloat("SLIDER_R", 0.8f);
		sliderG = PlayerPrefs.GetFloat("SLIDER_G", 0.4f);
		sliderB = PlayerPrefs.GetFloat("SLIDER_B", 0.4f);
		
		sliderBR = PlayerPrefs.GetFloat("SLIDER_BR", 0.4f);
		sliderBG = PlayerPrefs.GetFloat("SLIDER_BG", 0.8f);
		sliderBB = PlayerPrefs.GetFloat("SLIDER_BB", 0.4f);
		
		gameVolume = PlayerPrefs.GetFloat("GAMEVOL", 1);
		
		Q1 = PlayerPrefs.GetInt("QUAL1", 0) == 0 ? false : true;
		// QUAL2 defaults to 1, so with nothing saved the Simple quality is chosen.
		Q2 = PlayerPrefs.GetInt("QUAL2", 1) == 0 ? false : true;
		Q3 = PlayerPrefs.GetInt("QUAL3", 0) == 0 ? false : true;
		Q4 = PlayerPrefs.GetInt("QUAL4", 0) == 0 ? false : true;
		Q5 = PlayerPrefs.GetInt("QUAL5", 0) == 0 ? false : true;
	}
	
	/// <summary>
	/// Writes the same keys loadSettings reads, booleans as 1 or 0; within this class it is called
	/// only from the Options Back button.
	/// </summary>
	private void saveSettings () {
		if (invertX) {
			PlayerPrefs.SetInt("INVERTX", 1);
		} else {
			PlayerPrefs.SetInt("INVERTX", 0);
		}
		if (invertY) {
			PlayerPrefs.SetInt("INVERTY", 1);
		} else {
			PlayerPrefs.SetInt("INVERTY", 0);
		}
		
		PlayerPrefs.SetFloat("MOUSESENSE", mouseSensitivity);
		PlayerPrefs.SetFloat("PADSENSE", gamePadSensitivity);
		
		PlayerPrefs.SetFloat("SLIDER_R", sliderR);
		PlayerPrefs.SetFloat("SLIDER_G", sliderG);
		PlayerPrefs.SetFloat("SLIDER_B", sliderB);
		
		PlayerPrefs.SetFloat("SLIDER_BR", sliderBR);
		PlayerPrefs.SetFloat("SLIDER_BG", sliderBG);
		PlayerPrefs.SetFloat("SLIDER_BB", sliderBB);
		
		PlayerPrefs.SetFloat("GAMEVOL", gameVolume);
		
		if (Q1) {
			PlayerPrefs.SetInt("QUAL1", 1);
		} else {
			PlayerPrefs.SetInt("QUAL1", 0);
		}
		if (Q2) {
			PlayerPrefs.SetInt("QUAL2", 1);
		} else {
			PlayerPrefs.SetInt("QUAL2", 0);
		}
		if (Q3) {
			PlayerPrefs.SetInt("QUAL3", 1);
		} else {
			PlayerPrefs.SetInt("QUAL3", 0);
		}
		if (Q4) {
			PlayerPrefs.SetInt("QUAL4", 1);
		} else {
			PlayerPrefs.SetInt("QUAL4", 0);
		}
		if (Q5) {
			PlayerPrefs.SetInt("QUAL5", 1);
		} else {
			PlayerPrefs.SetInt("QUAL5", 0);
		}
	
	}
	
}
