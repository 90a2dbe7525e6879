/*
 * Controls a player confined to one plane of a 3D level. fixedAxis picks the plane and localRot
 * picks which way is down inside it, so the same local-space movement works in any orientation.
 * Start registers with MasterScript and the main camera and stores the spawn values. Each
 * FixedUpdate while MasterScript.playing is set rebuilds the rotation, probes and snaps to ground
 * through FindGround, picks an animation, moves with hazard and wall rays, and then pins the plane
 * coordinate. FindGround shares layerMask, yMove and grounded with the caller, and a death freezes
 * the player until finishedDying triggers a respawn.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	/// <summary>
	/// Countdown in fixed ticks that runs whether or not the game is playing. Reaching 0 sets
	/// finishedDying, which respawns the player on a later playing tick if dying is set.
	/// </summary>
	public int levelSelectReset;
	private int idleTime;
	public Texture2D blackTex;
	public Texture2D greenTex;
	public Texture2D redTex;
	public bool hasKey;
	public bool hasTeddy;
	private GameObject playerKey;
	private GameObject playerTeddy;
	/// <summary>
	/// Must be one of six unit axis vectors. It is compared exactly to choose the rotation, the
	/// ground snap offset and which coordinate is pinned to planarPos; any other value leaves the
	/// rotation at zero and the position unpinned.
	/// </summary>
	public Vector3 fixedAxis = new Vector3(0,0,-1);
	/// <summary>
	/// Only 0, 90, -90 and 180 are handled; any other angle matches no branch.
	/// </summary>
	public float localRot;
	/// <summary>
	/// The coordinate pinned each tick: z for a ±z fixedAxis, x for ±x, and y for ±y.
	/// </summary>
	public float planarPos;
	/// <summary>
	/// "NONE", "GREEN" or "RED" selects the mesh texture; any other string leaves the texture
	/// unchanged.
	/// </summary>
	public string charge = "NONE";
	private float startPlane;
	private float startRot;
	private Vector3 startAxis;
	/// <summary>
	/// Counts consecutive airborne ticks. The jump check reads it before it is cleared, so a jump
	/// is refused on the first grounded tick after more than 5 airborne ticks.
	/// </summary>
	private int fallTicker;
	/// <summary>
	/// Vertical speed before the 0.05 per-tick scale. A jump sets 10 and gravity takes 0.5 in the
	/// same tick, so the first rising step is 9.5 × 0.05 = 0.475 units. Falling is capped at -4.5,
	/// which is 0.225 units per tick.
	/// </summary>
	public float yMove; 
	public bool grounded = false;
	public bool dying = false;
	public bool finishedDying;
	public Vector3 lastPos;
	private GameObject playerModel;
	private GameObject playerModelHolder;
	private MasterScript masterScript;
	private Vector3 startPos = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 moveDirection = Vector3.zero;
	private float jumpSpeed = 10.0f;
	private float gravity = 0.5f;
	private float speed = 7.0f;
	private float terminalVelocity = -4.5f;
	/// <summary>
	/// FindGround reads this field, so it must hold layer 8 before each FindGround call; it
	/// switches to layer 9 only for the hazard ray.
	/// </summary>
	private int layerMask = 1 << 8;
    private bool facingDir = true;
    private GameObject playerMesh;
    private string lastCharge;
    private string firstCharge;

    private float startPlanarPos;

    /// <summary>
    /// Alternates which half of the walk or run cycle plays the next step sound, giving two steps
    /// per loop.
    /// </summary>
    private bool footTicktock;

    void Start() {
        // charge is forced to NONE whatever the inspector holds. Because lastCharge matches it, no
        // texture is set until charge changes, and firstCharge is the value a respawn restores.
        charge = "NONE";
        lastCharge = charge;
        firstCharge = charge;
        GameObject go = GameObject.Find("_masterController");
        masterScript = (MasterScript) go.GetComponent("MasterScript");
        masterScript.playerScript = this;
		// These start values are the ones the dying branch restores.
		startAxis = fixedAxis;
        startPlane = planarPos;
        startRot = localRot;
		startPos = transform.position;
		GameObject cam = GameObject.Find("Main Camera");
		CamScript camScript = (CamScript)cam.GetComponent("CamScript");
		camScript.thePlayer = gameObject;
		// This object's own renderer is hidden; what shows is PlayerModel, which is turned through
		// PlayerModelHolder.
		renderer.enabled = false;
		playerModel = GameObject.Find("PlayerModel");
		playerModelHolder = GameObject.Find("PlayerModelHolder");
		playerModelHolder.transform.eulerAngles = new Vector3(0,90,0);
		lastPos = transform.position;
		playerKey = GameObject.Find("PlayerKey");
		playerTeddy = GameObject.Find("Teddy");
        playerMesh = GameObject.Find("Cube.001");
		playerKey.renderer.enabled = false;
		playerTeddy.renderer.enabled = false;
		playerModel.animation.Play("idle");
	}
	
	void FixedUpdate() {
        if(levelSelectReset > 0) {
            levelSelectReset--;
            if (levelSelectReset == 0) {
                finishedDying = true;
            }
        }
		if (masterScript.playing) {
			if (!dying) {
				// Reset takes the same death path as a hazard hit. The rest of this tick's
				// movement still runs, because dying is checked only on entry.
				if (Input.GetButton("Reset")) {
					masterScript.fading = true;
					masterScript.playSound("DIE");
					yMove = 0;
					dying = true;
				}
				// MOVE STUFF
				lastPos = transform.position;
				// lastRot keeps the holder's displayed rotation so that it can be eased toward the
				// new target below.
				Quaternion lastRot = playerModelHolder.transform.rotation;
				// The holder takes the player's rotation from the previous tick, since that
				// rotation is rebuilt only afterwards, plus a ±90 yaw for facing.
				playerModelHolder.transform.eulerAngles = transform.eulerAngles;

				// While either camera button is held, horizontal input affects neither facing,
				// movement nor jumping.
				if (!Input.GetButton("CamMod") && !Input.GetButton("CamModB")) {
					if (Input.GetAxis("Horizontal") > 0) {
						facingDir = true;
					} 
					if (Input.GetAxis("Horizontal") < 0) {
						facingDir = false;
					}
				}
				if (facingDir) {
					playerModelHolder.transform.Rotate(0,90,0);
				} else {
					playerModelHolder.transform.Rotate(0,-90,0);
				}
				// The rotation is rebuilt from zero every tick, so it depends only on fixedAxis
				// and localRot. For example, fixedAxis (0,0,-1) with localRot 90 turns local up to
				// -x, so the ground probe looks along +x.
				transform.eulerAngles = new Vector3(0,0,0);
				if (fixedAxis == new Vector3(0,0,-1)) {
					if (localRot == 0) {
						transform.Rotate(0,0,0);
					}
					if (localRot == 90) {
						transform.Rotate(0,0,90);
					}
					if (localRot == -90) {
						transform.Rotate(0,0,-90);
					}
					if (localRot == 180) {
						transform.Rotate(0,0,180);
					}
				}
				if (fixedAxis == new Vector3(0,0,1)) {
					if (localRot == 0) {
                        transform.Rotate(0, -180, 0);
					}
					if (localRot == 180) {
                        transform.Rotate(0, -180, 180);
					}
					if (localRot == 90) {
                        transform.Rotate(0, -180, 90);
					}
					if (localRot == -90) {
                        transform.Rotate(0, -180, -90);
					}
				}
				if (fixedAxis == new Vector3(-1,0,0)) {
					if (localRot == 0) {
						transform.Rotate(0,90,0);
					}
					if (localRot == 90) {
						transform.Rotate(0,90,90);
					}
					if (localRot == -90) {
						transform.Rotate(0,90,-90);
					}
					if (localRot == 180) {
						transform.Rotate(0,90,180);
					}
				}
				if (fixedAxis == new Vector3(1,0,0)) {
					if (localRot == 0) {
						transform.Rotate(0,-90,0);
					}
					if (localRot == 90) {
						transform.Rotate(0,-90,90);
					}
					if (localRot == -90) {
						transform.Rotate(0,-90,-90);
					}
					if (localRot == 180) {
						transform.Rotate(0,-90,180);
					}
				}
				if (fixedAxis == new Vector3(0,1,0)) {
					if (localRot == 0) {
						transform.Rotate(90,0,0);
					}
					if (localRot == 90) {
						transform.Rotate(90,-90,0);
					}
					if (localRot == 180) {
						transform.Rotate(90,180,0);
					}
					if (localRot == -90) {
						transform.Rotate(90,90,0);
					}
				}
				if (fixedAxis == new Vector3(0,-1,0)) {
					if (localRot == 0) {
						transform.Rotate(-90,0,0);
					}
					if (localRot == 90) {
						transform.Rotate(-90,90,0);
					}
					if (localRot == 180) {
						transform.Rotate(-90,-180,0);
					}
					if (localRot == -90) {
						transform.Rotate(-90,-90,0);
					}
				}
				
				Quaternion newRot = playerModelHolder.transform.rotation;
				// Eases the holder 20% of the way toward its new rotation each tick, so
				// orientation changes turn the model gradually.
				playerModelHolder.transform.rotation = Quaternion.Slerp(lastRot, newRot, 0.2f);
				
				// Ground probe one unit along local down on layer 8. A hit while not rising snaps
				// the player and sets grounded; a miss clears grounded.
				Ray findGroundRay = new Ray(transform.position, transform.TransformDirection(-Vector3.up));
				RaycastHit findGroundHit = new RaycastHit();
				float rayLength = 1f;
				layerMask = 1 << 8;
				FindGround(findGroundRay, out findGroundHit, rayLength);
				
				// horiAmount is the absolute stick value, halved while Control is held. It sets
				// the clip speed and splits walk from run at 0.6.
				float horiAmount = 0f;
				if (!Input.GetButton("CamMod") && !Input.GetButton("CamModB")) {
					if (Input.GetAxis("Horizontal") > 0) {
						horiAmount += Input.GetAxis("Horizontal");
					} else {
						horiAmount += Input.GetAxis("Horizontal")*-1f;
					}
				}
				
				if (Input.GetButton("Control")) {
					horiAmount*= 0.5f;
				}
				if (grounded) {
					playerModel.animation.wrapMode = WrapMode.Loop;
					// A fall clip still playing on a grounded tick marks the landing tick, so the
					// land clip and sound play once.
					if (playerModel.animation.IsPlaying("fall")) {
						masterScript.playSound("LAND");
						playerModel.animation.Play("land");
					}
					if (horiAmount > 0.005) {
                        idleTime = 0;

                        // Clip speed is horiAmount × 1.4 with a floor of 0.4; for example, 0.2
                        // gives 0.28, which is raised to 0.4.
                        playerModel.animation["run"].speed = horiAmount * 1.4f;
                        playerModel.animation["walk"].speed = horiAmount * 1.4f;
						if (playerModel.animation["run"].speed < 0.4f) {
							playerModel.animation["run"].speed = 0.4f;
							playerModel.animation["walk"].speed = 0.4f;
						}
						if (horiAmount > 0.6) {
							playerModel.animation.CrossFade("run");
						} else {
							playerModel.animation.CrossFade("walk");
						}
						if (horiAmount > 0.6) {
							// A step sounds once when the cycle fraction enters (0.05, 0.55) and
							// once when it passes 0.55. For example, normalizedTime 2.3 gives 0.3,
							// which falls in the first window.
							if (footTicktock) {
								if (playerModel.animation["run"].normalizedTime%1 > 0.05f && playerModel.animation["run"].normalizedTime%1 < 0.55f) {
									masterScript.playSound("STEP");
									footTicktock = !footTicktock;
								}
							} else {
								if (playerModel.animation["run"].normalizedTime%1 > 0.55f) {
									masterScript.playSound("STEP");
									footTicktock = !footTicktock;
								}
							}
						}
						if (horiAmount <= 0.6) {
							if (footTicktock) {
								if (playerModel.animation["walk"].normalizedTime%1 > 0.05f && playerModel.animation["walk"].normalizedTime%1 < 0.55f) {
									masterScript.playSound("STEP");
									footTicktock = !footTicktock;
								}
							} else {
								if (playerModel.animation["walk"].normalizedTime%1 > 0.55f) {
									masterScript.playSound("STEP");
									footTicktock = !footTicktock;
								}
							}
						}
                    }
                    else {
						// After 250 idle ticks idle2 plays; once its normalizedTime reaches 1 the
						// counter resets and idle resumes.
						if (idleTime<250) {
							idleTime++;
							playerModel.animation.CrossFade("idle");
							playerModel.animation["idle"].speed = 0.8f;
						} else {
							playerModel.animation.CrossFade("idle2");
							playerModel.animation["idle2"].speed = 0.7f;
							if (playerModel.animation["idle2"].normalizedTime >= 1f) {
								idleTime = 0;
							}
						}
                    }
				} else {
					idleTime = 0;
					// Rising sets wrap mode Once as a marker. The first falling tick still sees
					// Once and plays riseB, then Loop is set so that later falling ticks
					// cross-fade into fall.
					if (yMove > 0) {
						playerModel.animation.wrapMode = WrapMode.Once;
						playerModel.animation.CrossFade("rise");
					} else {
						playerModel.animation["fall"].speed = 0.9f;
						if (playerModel.animation.wrapMode == WrapMode.Once) {
							playerModel.animation.Play("riseB");
						} else {
							playerModel.animation.CrossFade("fall", 0.5f);
						}
						playerModel.animation.wrapMode = WrapMode.Loop;
					}
				}
				
				// Horizontal step is axis × 0.4, halved by Control, then × speed 7 and × 0.05
				// below. Full input therefore moves 0.14 units per tick along local x.
				moveDirection = new Vector3(0,0,0);
				if (!Input.GetButton("CamMod") && !Input.GetButton("CamModB")) {
					moveDirection.x = Input.GetAxis("Horizontal")*0.4f;
					if (Input.GetButton("Control")) {
						moveDirection.x *= 0.5f;
					}
				}
				
				moveDirection *= speed;
				
				// A jump needs grounded from this tick's probe. On the ground yMove is zeroed, so
				// gravity leaves it at -0.5, and the next probe still snaps.
				if (grounded) {
					yMove = 0;
					if (!Input.GetButton("CamMod") && !Input.GetButton("CamModB")) {
						if (Input.GetButton("Jump") && fallTicker <= 5) {
							masterScript.playSound("JUMP");
							grounded = false;
							yMove = jumpSpeed;
						}
					}
					fallTicker = 0;
				} else {
					fallTicker++;
				}
				yMove -= gravity;
				if (yMove < terminalVelocity) {
					yMove = terminalVelocity;
				}
				moveDirection.y = yMove;
				moveDirection *= 0.05f;
				// last keeps the local-space step; the world step is that vector turned by the
				// current orientation.
				Vector3 last = moveDirection;
				moveDirection = transform.TransformDirection(moveDirection);
				Ray latMove = new Ray(transform.position, moveDirection);
				RaycastHit latHit = new RaycastHit();
				
				// Hazard check on layer 9 along the step direction. rayLength is still 1 here, so
				// a hazard within one unit in that direction kills the player.
				layerMask = 1 << 9;
				Debug.DrawRay(latMove.origin, latMove.direction, Color.green);
				if (Physics.Raycast(latMove, out latHit, rayLength, layerMask)) {
					masterScript.fading = true;
					masterScript.playSound("DIE");
					yMove = 0;
					dying = true;
				}
				// Wall check on layer 8, with the ray cut to the step's length. Any miss here also
				// clears grounded, so animation and jump above read the probe's value rather than
				// this one.
				layerMask = 1 << 8;
				Ray latMove2 = new Ray(transform.position, moveDirection);
				RaycastHit latHit2 = new RaycastHit();
				rayLength = moveDirection.magnitude;
				Debug.DrawLine(latMove2.origin, latMove2.origin+moveDirection);
				if (FindGround(latMove2, out latHit2, rayLength, false)) {
					// When blocked, the step is retried with x reversed and cut to 1% while
					// keeping y. If that is also blocked, it is retried with the original x, y
					// reversed at 1%, and yMove zeroed; if all three are blocked the player stays
					// put. For example, (0.14, -0.225) becomes (-0.0014, -0.225) and then (0.14,
					// 0.00225).
					moveDirection = last;
					moveDirection.x *= -0.01f;
					moveDirection = transform.TransformDirection(moveDirection);
					latMove2 = new Ray(transform.position, moveDirection);
					rayLength = moveDirection.magnitude;
					if (FindGround(latMove2, out latHit2, rayLength, false)) {
						last.y *= -0.01f;
						moveDirection = transform.TransformDirection(last);
						latMove2 = new Ray(transform.position, moveDirection);
						rayLength = moveDirection.magnitude;
						if (FindGround(latMove2, out latHit2, rayLength, false)) {
						} else {
							yMove = 0;
							moveDirection += transform.position;
							transform.position = moveDirection;
						}
					} else {
						moveDirection += transform.position;
						transform.position = moveDirection;
					}
				} else {
					moveDirection += transform.position;
					transform.position = moveDirection;
				}
				// Pins the coordinate along fixedAxis to planarPos, removing drift left by the
				// snaps and steps.
				if ((fixedAxis == new Vector3(0,0,-1))||(fixedAxis == new Vector3(0,0,1))) {
					transform.position = new Vector3(transform.position.x, transform.position.y, planarPos);
				}
				if ((fixedAxis == new Vector3(-1,0,0))||(fixedAxis == new Vector3(1,0,0))) {
					transform.position = new Vector3(planarPos, transform.position.y, transform.position.z);
				}
				if ((fixedAxis == new Vector3(0,-1,0))||(fixedAxis == new Vector3(0,1,0))) {
					transform.position = new Vector3(transform.position.x, planarPos, transform.position.z);
				}
				
			} else {
				// While dying, the player is frozen with its animation stopped until finishedDying
				// is set, for example by the levelSelectReset countdown. Then every saved start
				// value is restored and the key and teddy are dropped.
				playerModel.animation.Stop();
				if (finishedDying) {
					yMove = 0;
					transform.position = startPos;
					localRot = startRot;
					planarPos = startPlane;
					lastPos = startPos;
                    fixedAxis = startAxis;
                    charge = firstCharge;
                    hasKey = false;
                    hasTeddy = false;
					dying = false;
					finishedDying = false;
				}
			}
			// These checks run every playing tick, whether the player is alive or dying.
			if (hasKey) {
				playerKey.renderer.enabled = true;
			} else {
				playerKey.renderer.enabled = false;
			}
			if (hasTeddy) {
				playerTeddy.renderer.enabled = true;
			} else {
				playerTeddy.renderer.enabled = false;
			}
            // The texture changes only when charge differs from the last tick. NONE uses this
            // script's blackTex, while GREEN and RED use MasterScript's textures.
            if (lastCharge != charge) {
                print("CHARGE!!?");
                lastCharge = charge;
                if (charge == "NONE")
                {
                    playerMesh.renderer.material.mainTexture = blackTex;
                }
                if (charge == "GREEN")
                {
                    playerMesh.renderer.material.mainTexture = masterScript.greenTex;
                }
                if (charge == "RED")
                {
                    playerMesh.renderer.material.mainTexture = masterScript.redTex;
                }
            }
		}
	}
	//MAIN FIND GROUND:
	bool FindGround(Ray findGroundRay, out RaycastHit findGroundHit, float rayLength) {
		// Ground-probe form, which always asks FindGround to snap.
		return FindGround(findGroundRay, out findGroundHit, rayLength, true);
	}
	/// <summary>
	/// Returns whether a ray on layerMask hits within rayLength. With reposition set and yMove ≤ 0
	/// it also snaps, sets grounded and zeroes yMove; a miss always clears grounded.
	/// </summary>
	bool FindGround(Ray findGroundRay, out RaycastHit findGroundHit, float rayLength, bool reposition) {
		bool foundGround = false;
		Debug.DrawLine(findGroundRay.origin,findGroundRay.origin+findGroundRay.direction);
		if (Physics.Raycast(findGroundRay, out findGroundHit, rayLength, layerMask)) {
			// Rising blocks the snap, and such a hit leaves grounded unchanged, so a floor still
			// within one unit on the ticks after a jump does not cancel it.
			if (reposition && yMove <= 0) {
				// Each case places the player one unit from the hit point along local up for this
				// fixedAxis and localRot; for example, fixedAxis (0,0,-1) with localRot 0 gives
				// point.y + 1.
				if (fixedAxis == new Vector3(-1,0,0)) {
					if (localRot == 0) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);
					}
					if (localRot == -90) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);
					}
					if (localRot == 90) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);
					}
					if (localRot == 180) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);
					}
				}
				if (fixedAxis == new Vector3(0,0,-1)) {
					if (localRot == 0) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);
					}
					if (localRot == 180) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);
					}
					if (localRot == -90) {
						transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == 90) {
						transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);
					}
				}
				if (fixedAxis == new Vector3(1,0,0)) {
					if (localRot == 0) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);
					}
					if (localRot == 90) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);
					}
					if (localRot == -90) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);
					}
					if (localRot == 180) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);
					}
				}
				if (fixedAxis == new Vector3(0,0,1)) {
					if (localRot == 0) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);
					}
					if (localRot == 90) {
						transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == -90) {
						transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == 180) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);
					}
				}
				if (fixedAxis == new Vector3(0,1,0)) {
					if (localRot == 0) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);
					}
					if (localRot == 90) {
						transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == -90) {
						transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == 180) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);
					}
				}
				if (fixedAxis == new Vector3(0,-1,0)) {
					if (localRot == 0) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);
					}
					if (localRot == 90) {
						transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == -90) {
						transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);
					}
					if (localRot == 180) {
						transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);
					}
				}
				grounded = true;
				yMove = 0;
			}
			// Returns true on any hit, snapped or not, and the wall checks rely on this.
			foundGround = true;
		} else {
			grounded = false;
			foundGround = false;
		}
		return foundGround;
	}
}
