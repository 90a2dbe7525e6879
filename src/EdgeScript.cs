using UnityEngine;

public class EdgeScript : MonoBehaviour 
{    
	/// <summary>
	/// Compared case-sensitively against the single letters A to X in FixedUpdate; any other value,
	/// null included, falls to the default case and this edge never moves the player.
	/// </summary>
	public string edgeType; // This tells us what type of edge we're dealing with.
	/// <summary>
	/// Like yDist and zDist, recomputed as an absolute difference at the top of every FixedUpdate,
	/// before any move. Each Edge method reads only the one for the axis it neither crosses nor
	/// fixes: yDist in A to D and M to P, xDist in E, G, I, K, Q, S, U and W, zDist in the rest.
	/// </summary>
	float	xDist; //This will be used to determine our x axis distance from the edges that are in plane.
	float	yDist; // This will be used to determine our y axis distance from the edges that are not in plane.
	float	zDist; // This will be used to determine our z axis distance form the edges that are in plane.
	/// <summary>
	/// Sets both windows on the remaining axis. A player is captured while its distance is below
	/// edgeSize/2 + edgeSizeEnvelope, and if that distance also exceeds edgeSize/2 - 0.1 it is
	/// clamped to exactly edgeSize/2 - 0.1 from the edge's centre. With the default 10 and an
	/// envelope of 1, that is capture under 6 and a clamp to 4.9.
	/// </summary>
	public float	edgeSize  = 10; // Size of our "cubes" that the player is using as a cursor to trace edges
	/// <summary>
	/// Widens only the capture limit, not the clamp target, so a player up to this far beyond the
	/// half size is still taken and then pulled back inside.
	/// </summary>
	float	edgeSizeEnvelope = 1; // Margin error around the edge edge we are using to determine if we have found the edge.
	/// <summary>
	/// Both references are set once in Start and used without null checks every step; every Edge
	/// method reads fixedAxis, lastPos and localRot through playerScript and may write fixedAxis,
	/// planarPos and localRot.
	/// </summary>
	PlayerScript	playerScript;
	GameObject		player;
	/// <summary>
	/// Scratch position shared by all moves; each move assigns all three components before copying
	/// it to the player, so no component from an earlier move is ever reused.
	/// </summary>
	Vector3			newPos;
	/// <summary>
	/// Zero means no clamp this step; it is cleared at the top of FixedUpdate. A clamp that
	/// computes exactly 0 reads the same as no clamp, so the player's own coordinate is kept in
	/// that case.
	/// </summary>
	float			correction; // This will be used in cases where the y or z aren't hitting the perfect depth based on lag and speed

	/// <summary>
	/// Runs once before the first FixedUpdate. The scene must contain an object named Player that
	/// carries a PlayerScript; without that object, the GetComponent call below throws.
	/// </summary>
	void Start () 
	{        
		// Covers only this object's own renderer; the loop after it hides the children, so the
		// edge is invisible while still acting in FixedUpdate.
		renderer.enabled = false;

		// For some reason I couldn't figure out how to turn off all the child cubes in code without looping, so I loop here.
		foreach (Transform child in transform) 
		{
			// Iterating a Transform visits direct children only, so deeper descendants keep
			// rendering; a child with no renderer makes this line throw.
			child.gameObject.renderer.enabled = false;
		}

		// Grab our instance of the player and of the players script.
		player = GameObject.Find("Player");
		// The string form of GetComponent returns a Component, hence the explicit cast.
		playerScript = (PlayerScript)player.GetComponent("PlayerScript");
	}

	/// <summary>
	/// Runs once per physics step, so the crossing tests compare positions one fixed step apart. A
	/// fast player can land well beyond the edge within one step, and each move keeps that
	/// overshoot instead of dropping it.
	/// </summary>
	void FixedUpdate () 
	{
	
		// Has to happen before the dispatch. The Edge methods set correction only when a clamp is
		// needed and test it against 0 afterwards, so without this reset a value left from the
		// previous step would be applied again.
		correction = 0;

		// Check our distances so we can determine if we're close enough to be snapped to an edge
		xDist = (player.transform.position.x - transform.position.x);
		// Squaring and then taking the square root yields the absolute difference: a player x of 3
		// and an edge x of 7 give -4, then 16, then 4.
		xDist = Mathf.Sqrt(xDist*xDist);
		
		yDist = (player.transform.position.y - transform.position.y);
		yDist = Mathf.Sqrt(yDist*yDist);
		
		zDist = (player.transform.position.z - transform.position.z);
		zDist = Mathf.Sqrt(zDist*zDist);

	
		// Only one Edge method runs per step for each edge object; the letter chooses which pair
		// of fixed axes and which crossing directions this edge handles.
		switch (edgeType) // find which type of edge we're dealling with and change our rules accordingly
		{
			case "A":
				EdgeA();
				break;
			case "B":
				EdgeB();
				break;
			case "C":
				EdgeC();
				break;
			case "D":
				EdgeD();
				break;
			case "E":
				EdgeE();
				break;
			case "F":
				EdgeF();
				break;
			case "G":
				EdgeG();
				break;
			case "H":
				EdgeH();
				break;
			case "I":
				EdgeI();
				break;
			case "J":
				EdgeJ();
				break;
			case "K":
				EdgeK();
				break;
			case "L":
				EdgeL();
				break;
			case "M":
				EdgeM();
				break;
			case "N":
				EdgeN();
				break;
			case "O":
				EdgeO();
				break;
			case "P":
				EdgeP();
				break;
			case "Q":
				EdgeQ();
				break;
			case "R":
				EdgeR();
				break;
			case "S":
				EdgeS();
				break;
			case "T":
				EdgeT();
				break;
			case "U":
				EdgeU();
				break;
			case "V":
				EdgeV();
				break;
			case "W":
				EdgeW();
				break;
			case "X":
				EdgeX();
				break;
			default:

				break;
		} // end of switch
	
	} // end of Fixed Update


	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (-1,0,0). The first check fires when x falls from above the
	/// edge's x to at or below it, the second when z falls from above the edge's z to at or below
	/// it. Both use yDist for the remaining axis, and neither turns localRot.
	/// </summary>
	void EdgeA () 
	{
		
		// Unity's Vector3 equality tolerates tiny float error, so a fixedAxis that is very nearly
		// this unit vector still matches.
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			// lastPos must lie strictly on the far side, and the current position at or past the
			// edge, as tested on the next line; together they demand a crossing during the step
			// rather than a position on one side.
			if (playerScript.lastPos.x > transform.position.x)
			{
				// Inclusive test: a player landing exactly on the edge's x counts as crossed, and
				// the overshoot carried into the move is then 0.
				if (player.transform.position.x <= transform.position.x)
				{
					// Exact float comparison, not a tolerance: the player's z has to equal the
					// edge's z exactly, as it does after any move that pinned z to an edge at the
					// same z.
					if (player.transform.position.z == transform.position.z)
					{
						// Capture window on y. With edgeSize 10, a yDist of 5.3 passes because it
						// is under 6, while 6.2 fails and the player is not moved at all.
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							// Only a player within 0.1 of the half size, or beyond it, is clamped:
							// a yDist of 5.3 exceeds 4.9 and is corrected, while a yDist of 3 is
							// not and keeps its own y.
							if(yDist > edgeSize/2-.1f)
							{
								// The side of the edge chooses the sign. An edge y of 0 and a
								// player y of 5.3 give 0 + 5 - 0.1 = 4.9; a player y of -5.5 takes
								// the else branch and gives -4.9.
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							
							// Logs a fixed label to the Unity console each time this transition
							// fires.
							print ("AA");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							// planarPos takes the edge's coordinate on the axis just fixed, here
							// x, which matches the x the player is pinned to below.
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
							// The z computed just above carries the overshoot onto the new axis.
							// With the edge at x 10, z 5 and the player at x 9.6, z becomes 5 +
							// 0.4 = 5.4, while x is pinned to 10 so the player lies exactly in the
							// new plane.
							newPos.x = transform.position.x;
							// With no clamp, the player's y is kept unchanged; otherwise the
							// clamped value replaces it.
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							// This single assignment moves the player; every read of the player's
							// position in this check happens before it.
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		// Not an else, so this check runs even when the first one has just changed fixedAxis.
		// After such a move z is at least the edge's z, so the z test below can then pass only if
		// the player's x had been exactly the edge's x.
		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			// Reverse direction: the player crosses z downward while fixed on (-1,0,0), and the
			// check below requires the x plane that the first check pins.
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("A");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
							// The overshoot again moves to the other axis. With the edge at x 10,
							// z 5 and the player at z 4.7, x becomes 10 + 0.3 = 10.3, with z
							// pinned to 5.
							newPos.z = transform.position.z;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge A


	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (1,0,0): the first check fires on x rising to or past the
	/// edge's x, the second on z falling to or below the edge's z. It uses the same y window and
	/// clamp as EdgeA and makes no localRot change.
	/// </summary>
	void EdgeB () 
	{		
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("B");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
							// The overshoot keeps its sign here: with the edge at x 10, z 5 and
							// the player at x 10.4, z becomes 5.4.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("B");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
							// The subtraction order gives a decrease in x: with the edge at x 10,
							// z 5 and the player at z 4.6, x becomes 10 + (4.6 - 5) = 9.6.
							newPos.z = transform.position.z;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge B



	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (1,0,0): the first check fires on x rising past the edge's x,
	/// the second on z rising past the edge's z. It uses the y window and clamp of EdgeA and leaves
	/// localRot untouched.
	/// </summary>
	void EdgeC () 
	{		
		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Ca");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
							// Here the overshoot lowers z: with the edge at x 10, z 5 and the
							// player at x 10.3, z becomes 5 + (10 - 10.3) = 4.7.
							newPos.x = transform.position.x;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Cb");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
							// Likewise x drops by the overshoot: with the edge at z 5, x 10 and
							// the player at z 5.2, x becomes 9.8.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge C

	
	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (-1,0,0): x falling past the edge's x hands the player to
	/// (-1,0,0), and z rising past the edge's z hands it back. There is no localRot change.
	/// </summary>
	void EdgeD () 
	{		
		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}
							
							print ("D");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
							// With the player at x 9.5 and the edge at x 10, z 5, z becomes 5 +
							// (9.5 - 10) = 4.5.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("D");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
							// With the player at z 5.6 and the edge at z 5, x 10, x becomes 10.6.
							newPos.z = transform.position.z;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge D


	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (0,1,0): y rising past the edge's y switches to (0,1,0), and z
	/// falling past the edge's z switches back. The remaining axis is x, so xDist is windowed and x
	/// is the clamped coordinate; localRot is not changed.
	/// </summary>
	void EdgeE () 
	{		
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						// Same window as EdgeA, applied to x: with edgeSize 10, a player 5.5 from
						// the edge's x is captured and, being past 4.9, is also clamped.
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								// With the edge at x 2 and the player at x 7.5, the correction is
								// 2 + 5 - 0.1 = 6.9.
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}
							print ("E");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							// planarPos follows the new fixed axis, here the edge's y.
							playerScript.planarPos = transform.position.y;
							// update position
							newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
							
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							// The z computed above turns upward overshoot into added z: with the
							// player at y 7.2 and the edge at y 7, z 5, z becomes 5.2, and y is
							// then pinned to 7.
							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		// Runs after the first check even if that check just set fixedAxis to (0,1,0). Its move
		// leaves z at or above the edge's z, so the z test below can pass in the same step only
		// when the player's y was exactly the edge's y.
		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("E");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
							// Overshoot below the edge's z lowers y: with the player at z 4.8 and
							// the edge at z 5, y 7, y becomes 6.8.
							newPos.z = transform.position.z;


							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge E
	
	
	/// <summary>
	/// Pairs fixedAxis (1,0,0) with (0,1,0), windowing zDist and clamping z. Both directions also
	/// turn localRot by a quarter: the first check adds 90 and the second subtracts 90.
	/// </summary>
	void EdgeF () 
	{
		
		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						// z is the remaining axis here: with the edge at z 0 and the player at z
						// -5.2, the player is captured and clamped to -4.9.
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}
							
							print ("FF");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Adds 90 with wrap-around: 90 goes to 180, 0 to 90, -90 to 0, and
								// 180 to -90, since 270 is written as -90. localRot is cast to int
								// first, so any value that does not truncate to one of these four
								// is left unchanged.
								case 90:
									playerScript.localRot = 180;
									break;
								case 0:
									playerScript.localRot = 90;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
								case 180:
									playerScript.localRot = -90;
									break;
							}
							// update position
							newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
							
							// The x just computed is lowered by the upward overshoot: with the
							// player at y 7.3 and the edge at y 7, x 10, x becomes 9.7; y is
							// pinned to 7 afterwards.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		// The first check's move leaves x at or below the edge's x, so this x test can pass in the
		// same step only when the player's y had been exactly the edge's y.
		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("F");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// Subtracts 90: 90 goes to 0, 0 to -90, 180 to 90, and -90 to 180.
							switch ((int)playerScript.localRot)
							{
								case 90:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = -90;
									break;
								case 180:
									playerScript.localRot = 90;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
							// Overshoot past the edge's x lowers y: with the player at x 10.2 and
							// the edge at x 10, y 7, y becomes 6.8.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge F

	
	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (0,1,0), windowing xDist and clamping x. Both directions turn
	/// localRot to its opposite, so two moves through this edge restore it.
	/// </summary>
	void EdgeG () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("GG");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Adds 180: 0 and 180 trade places, as do 90 and -90.
								case 90:
									playerScript.localRot = -90;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case 180:
									playerScript.localRot = 0;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// update position
							newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
							
							// Upward overshoot lowers z: with the player at y 7.1 and the edge at
							// y 7, z 5, z becomes 4.9.
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("G");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// Same half-turn as the first check, so the direction of travel makes
							// no difference to localRot.
							switch ((int)playerScript.localRot)
							{
								case 90:
									playerScript.localRot = -90;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case 180:
									playerScript.localRot = 0;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// update position
							newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
							// With the player at z 5.25 and the edge at z 5, y 7, y becomes 6.75.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge G

	/// <summary>
	/// Pairs fixedAxis (-1,0,0) with (0,1,0), windowing zDist and clamping z. y rising past the
	/// edge's y subtracts 90 from localRot, and x falling past the edge's x adds 90.
	/// </summary>
	void EdgeH () 
	{
		
		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("H");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Subtracts 90: 180 goes to 90, 0 to -90, 90 to 0, and -90 to 180.
								case 180:
									playerScript.localRot = 90;
									break;
								case 0:
									playerScript.localRot = -90;
									break;
								case 90:
									playerScript.localRot = 0;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
							
							// Upward overshoot raises x: with the player at y 7.4 and the edge at
							// y 7, x 10, x becomes 10.4.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("H");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// Adds 90, undoing the first check's turn.
							switch ((int)playerScript.localRot)
							{
								case 0:
									playerScript.localRot = 90;
									break;
								case 90:
									playerScript.localRot = 180;
									break;
								case 180:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
							// With the player at x 9.7 and the edge at x 10, y 7, y becomes 6.7.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge H


	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (0,-1,0): y falling to or below the edge's y switches to
	/// (0,-1,0), and z falling past the edge's z switches back. xDist is windowed, x is clamped,
	/// and localRot is untouched.
	/// </summary>
	void EdgeI () 
	{		
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("II");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// update position
							newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
							
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							// The z computed above is raised by downward overshoot: with the
							// player at y 6.8 and the edge at y 7, z 5, z becomes 5.2, and y is
							// then pinned to 7.
							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		// The first check's move leaves z at or above the edge's z, so the z test below can pass
		// in the same step only when the player's y had been exactly the edge's y.
		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("I");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
							// With the player at z 4.9 and the edge at z 5, y 7, y becomes 7.1.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge I

	/// <summary>
	/// Pairs fixedAxis (1,0,0) with (0,-1,0), windowing zDist and clamping z. The downward move
	/// subtracts 90 from localRot, and the return along rising x adds 90.
	/// </summary>
	void EdgeJ () 
	{
		
		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("J");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Subtracts 90: 90 goes to 0, 0 to -90, -90 to 180, and 180 to 90.
								case 90:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
								case 180:
									playerScript.localRot = 90;
									break;
							}
							// update position
							newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
							
							// The x just computed is lowered by downward overshoot: with the
							// player at y 6.6 and the edge at y 7, x 10, x becomes 9.6.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("J");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// Adds 90: 90 goes to 180, 0 to 90, 180 to -90, and -90 to 0.
							switch ((int)playerScript.localRot)
							{
								case 90:
									playerScript.localRot = 180;
									break;
								case 0:
									playerScript.localRot = 90;
									break;
								case 180:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
							// With the player at x 10.3 and the edge at x 10, y 7, y becomes 7.3.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge J


	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (0,-1,0), windowing xDist and clamping x; each direction turns
	/// localRot by 180.
	/// </summary>
	void EdgeK () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("K");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Half-turn: 180 and 0 swap, and 90 and -90 swap.
								case 180:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case 90:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// update position
							newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
							
							// Downward overshoot lowers z: with the player at y 6.7 and the edge
							// at y 7, z 5, z becomes 4.7.
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("K");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							switch ((int)playerScript.localRot)
							{
								case 180:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case 90:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}

							// update position
							newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
							// With the player at z 5.4 and the edge at z 5, y 7, y becomes 7.4.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge K



	/// <summary>
	/// Pairs fixedAxis (-1,0,0) with (0,-1,0), windowing zDist and clamping z. The downward move
	/// adds 90 to localRot, and the return along falling x subtracts 90.
	/// </summary>
	void EdgeL () 
	{
		
		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("LL");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Adds 90: 180 goes to -90, 0 to 90, 90 to 180, and -90 to 0.
								case 180:
									playerScript.localRot = -90;
									break;
								case 0:
									playerScript.localRot = 90;
									break;
								case 90:
									playerScript.localRot = 180;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
							
							// Downward overshoot raises x: with the player at y 6.5 and the edge
							// at y 7, x 10, x becomes 10.5.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("L");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// change
							switch ((int)playerScript.localRot)
							{
								// Subtracts 90, reversing the turn made on the way down.
								case 0:
									playerScript.localRot = -90;
									break;
								case 90:
									playerScript.localRot = 0;
									break;
								case 180:
									playerScript.localRot = 90;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
							// With the player at x 9.8 and the edge at x 10, y 7, y becomes 7.2.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge L


	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (1,0,0) as EdgeC does, but for the opposite crossings: x
	/// falling past the edge's x and z falling past the edge's z. y is windowed and clamped, and
	/// localRot is untouched.
	/// </summary>
	void EdgeM () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Md");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
							// With the player at x 9.6 and the edge at x 10, z 5, z becomes 5.4.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Mb");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
							// With the player at z 4.8 and the edge at z 5, x 10, x becomes 10.2.
							newPos.z = transform.position.z;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge M


	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (-1,0,0) as EdgeD does, but on x rising past the edge's x and z
	/// falling past the edge's z. There is no localRot change.
	/// </summary>
	void EdgeN () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Nc");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
							// With the player at x 10.5 and the edge at x 10, z 5, z becomes 5.5.
							newPos.x = transform.position.x;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Na");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
							// With the player at z 4.6 and the edge at z 5, x 10, x becomes 9.6.
							newPos.z = transform.position.z;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge N

	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (-1,0,0) as EdgeA does, but on x rising and z rising. y is
	/// windowed and clamped, and localRot is untouched.
	/// </summary>
	void EdgeO () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Ob");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
							// With the player at x 10.2 and the edge at x 10, z 5, z becomes 4.8.
							newPos.x = transform.position.x;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}
							print ("Od");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
							// With the player at z 5.3 and the edge at z 5, x 10, x becomes 9.7.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge O


	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (1,0,0) as EdgeB does, but on x falling and z rising. There is
	/// no localRot change.
	/// </summary>
	void EdgeP () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Pa");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// update position
							newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
							// With the player at x 9.9 and the edge at x 10, z 5, z becomes 4.9.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (yDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(yDist > edgeSize/2-.1f)
							{
								if(player.transform.position.y > transform.position.y)
								{
									correction = transform.position.y+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.y-edgeSize/2 + .1f;
								}
							}

							print ("Pc");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
							// With the player at z 5.4 and the edge at z 5, x 10, x becomes 10.4.
							newPos.z = transform.position.z;
							
							if (correction == 0)
								newPos.y = player.transform.position.y;
							else
								newPos.y = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge P

	
	
	/// <summary>
	/// Pairs fixedAxis (0,-1,0) with (0,0,1) as EdgeK does, but on z falling and y rising,
	/// windowing xDist and clamping x. Both checks half-turn localRot; the first does so before
	/// setting fixedAxis, and since neither step reads the other's result, the outcome is the same.
	/// </summary>
	void EdgeQ () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("QI");
							// change
							switch ((int)playerScript.localRot)
							{
								// Half-turn: 90 and -90 swap, and 180 and 0 swap.
								case 90:
									playerScript.localRot = -90;
									break;
								case 180:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
							// Overshoot below the edge's z lowers y: with the player at z 4.7 and
							// the edge at z 5, y 7, y becomes 6.7.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("QG");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Same half-turn as the first check.
								case 90:
									playerScript.localRot = -90;
									break;
								case 180:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// update position
							newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
							
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							// Upward overshoot raises z: with the player at y 7.3 and the edge at
							// y 7, z 5, z becomes 5.3, and y is pinned to 7.
							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge Q


	/// <summary>
	/// Pairs fixedAxis (0,-1,0) with (-1,0,0), windowing zDist and clamping z. x rising past the
	/// edge's x subtracts 90 from localRot, and y rising past the edge's y adds 90.
	/// </summary>
	void EdgeR () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("RJ");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// change
							switch ((int)playerScript.localRot)
							{
								// Subtracts 90: 0 goes to -90, 90 to 0, 180 to 90, and -90 to 180.
								case 0:
									playerScript.localRot = -90;
									break;
								case 90:
									playerScript.localRot = 0;
									break;
								case 180:
									playerScript.localRot = 90;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
							// With the player at x 10.4 and the edge at x 10, y 7, y becomes 6.6.
							newPos.x = transform.position.x;
							
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("RH");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// change

							switch ((int)playerScript.localRot)
							{
								// Adds 90: 180 goes to -90, 0 to 90, 90 to 180, and -90 to 0.
								case 180:
									playerScript.localRot = -90;
									break;
								case 0:
									playerScript.localRot = 90;
									break;
								case 90:
									playerScript.localRot = 180;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
							
							// Upward overshoot lowers x: with the player at y 7.2 and the edge at
							// y 7, x 10, x becomes 9.8.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge R


	/// <summary>
	/// Pairs fixedAxis (0,0,-1) with (0,-1,0) as EdgeI does, but for y rising and z rising. xDist
	/// is windowed, x is clamped, and localRot is untouched.
	/// </summary>
	void EdgeS () 
	{
		
		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("SE");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// update position
							newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
							
							// Upward overshoot lowers z: with the player at y 7.5 and the edge at
							// y 7, z 5, z becomes 4.5.
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}
							print ("SK");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
							// With the player at z 5.1 and the edge at z 5, y 7, y becomes 6.9.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge S


	/// <summary>
	/// Pairs fixedAxis (1,0,0) with (0,-1,0) as EdgeJ does, but on y rising and x falling. zDist is
	/// windowed and z clamped; the first check subtracts 90 from localRot and the second adds 90.
	/// </summary>
	void EdgeT () 
	{
		
		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.y < transform.position.y)
			{
				if (player.transform.position.y >= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}
							
							print ("TF");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, -1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Subtracts 90: 90 goes to 0, 180 to 90, 0 to -90, and -90 to 180.
								case 90:
									playerScript.localRot = 0;
									break;
								case 180:
									playerScript.localRot = 90;
									break;
								case 0:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
							
							// Upward overshoot raises x: with the player at y 7.6 and the edge at
							// y 7, x 10, x becomes 10.6.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}
		

		if (playerScript.fixedAxis == new Vector3(0, -1, 0))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("TL");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// change
							switch ((int)playerScript.localRot)
							{
								// Adds 90: 0 goes to 90, 90 to 180, 180 to -90, and -90 to 0.
								case 0:
									playerScript.localRot = 90;
									break;
								case 90:
									playerScript.localRot = 180;
									break;
								case 180:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
							// With the player at x 9.4 and the edge at x 10, y 7, y becomes 6.4.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge T


	/// <summary>
	/// Pairs fixedAxis (0,0,1) with (0,1,0) as EdgeG does, but on y falling and z falling. xDist is
	/// windowed and x clamped; both directions half-turn localRot, the second doing so before it
	/// changes fixedAxis.
	/// </summary>
	void EdgeU ()
	{

		if (playerScript.fixedAxis == new Vector3(0, 0, 1))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}
							
							print ("UK");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Half-turn: 180 and 0 swap, and 90 and -90 swap.
								case 180:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case 90:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// update position
							newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
							
							// Downward overshoot raises z: with the player at y 6.8 and the edge
							// at y 7, z 5, z becomes 5.2.
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}


		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.z > transform.position.z)
			{
				if (player.transform.position.z <= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}
							print ("UE");
							// Half-turn again, so the return trip restores the original localRot.
							switch ((int)playerScript.localRot)
							{
								case 180:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = 180;
									break;
								case 90:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 90;
									break;
							}
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, 1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
							// With the player at z 4.5 and the edge at z 5, y 7, y becomes 7.5.
							newPos.z = transform.position.z;


							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;


							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge U


	/// <summary>
	/// Pairs fixedAxis (0,1,0) with (-1,0,0) as EdgeH does, but on x rising and y falling. zDist is
	/// windowed and z clamped; the first check adds 90 to localRot and the second subtracts 90.
	/// </summary>
	void EdgeV () 
	{

		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.x < transform.position.x)
			{
				if (player.transform.position.x >= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}
							
							print ("Vf");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(-1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// change
							switch ((int)playerScript.localRot)
							{
								// Adds 90: 90 goes to 180, 0 to 90, 180 to -90, and -90 to 0.
								case 90:
									playerScript.localRot = 180;
									break;
								case 0:
									playerScript.localRot = 90;
									break;
								case 180:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
							// With the player at x 10.3 and the edge at x 10, y 7, y becomes 7.3.
							newPos.x = transform.position.x;
							
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}


		if (playerScript.fixedAxis == new Vector3(-1, 0, 0))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("Vl");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Subtracts 90: 180 goes to 90, 0 to -90, 90 to 0, and -90 to 180.
								case 180:
									playerScript.localRot = 90;
									break;
								case 0:
									playerScript.localRot = -90;
									break;
								case 90:
									playerScript.localRot = 0;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
							
							// Downward overshoot lowers x: with the player at y 6.9 and the edge
							// at y 7, x 10, x becomes 9.9.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge V


	/// <summary>
	/// Pairs fixedAxis (0,1,0) with (0,0,-1) as EdgeE does, but on z rising and y falling. xDist is
	/// windowed, x is clamped, and localRot is untouched.
	/// </summary>
	void EdgeW () 
	{

		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.z < transform.position.z)
			{
				if (player.transform.position.z >= transform.position.z)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}
							print ("Wg");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 0, -1);
							playerScript.planarPos = transform.position.z;
							// update position
							newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
							// With the player at z 5.2 and the edge at z 5, y 7, y becomes 7.2.
							newPos.z = transform.position.z;

							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}


		if (playerScript.fixedAxis == new Vector3(0, 0, -1))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.z == transform.position.z)
					{
						if (xDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(xDist > edgeSize/2-.1f)
							{
								if(player.transform.position.x > transform.position.x)
								{
									correction = transform.position.x+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.x-edgeSize/2 + .1f;
								}
							}

							print ("Wi");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// update position
							newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
							
							// Downward overshoot lowers z: with the player at y 6.7 and the edge
							// at y 7, z 5, z becomes 4.7.
							if (correction == 0)
								newPos.x = player.transform.position.x;
							else
								newPos.x = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge W


	/// <summary>
	/// Pairs fixedAxis (1,0,0) with (0,1,0) as EdgeF does, but on y falling and x falling. zDist is
	/// windowed and z clamped; the first check adds 90 to localRot and the second subtracts 90.
	/// </summary>
	void EdgeX () 
	{

		if (playerScript.fixedAxis == new Vector3(1, 0, 0))
		{
			if (playerScript.lastPos.y > transform.position.y)
			{
				if (player.transform.position.y <= transform.position.y)
				{
					if (player.transform.position.x == transform.position.x)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}
							
							print ("Xj");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(0, 1, 0);
							playerScript.planarPos = transform.position.y;
							// change
							switch ((int)playerScript.localRot)
							{
								// Adds 90: 90 goes to 180, 0 to 90, 180 to -90, and -90 to 0.
								case 90:
									playerScript.localRot = 180;
									break;
								case 0:
									playerScript.localRot = 90;
									break;
								case 180:
									playerScript.localRot = -90;
									break;
								case -90:
									playerScript.localRot = 0;
									break;
							}
							// update position
							newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
							
							// Downward overshoot raises x: with the player at y 6.6 and the edge
							// at y 7, x 10, x becomes 10.4.
							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							newPos.y = transform.position.y;
							player.transform.position = newPos;
						}

					}
				}
			}
		}


		if (playerScript.fixedAxis == new Vector3(0, 1, 0))
		{
			if (playerScript.lastPos.x > transform.position.x)
			{
				if (player.transform.position.x <= transform.position.x)
				{
					if (player.transform.position.y == transform.position.y)
					{
						if (zDist < edgeSize/2+edgeSizeEnvelope)
						{	
							if(zDist > edgeSize/2-.1f)
							{
								if(player.transform.position.z > transform.position.z)
								{
									correction = transform.position.z+edgeSize/2 - .1f;
								}
								else
								{
									correction = transform.position.z-edgeSize/2 + .1f;
								}
							}

							print ("Xh");
							// change our fixedAxis
							playerScript.fixedAxis = new Vector3(1, 0, 0);
							playerScript.planarPos = transform.position.x;
							// Subtracts 90: 90 goes to 0, 0 to -90, 180 to 90, and -90 to 180.
							switch ((int)playerScript.localRot)
							{
								case 90:
									playerScript.localRot = 0;
									break;
								case 0:
									playerScript.localRot = -90;
									break;
								case 180:
									playerScript.localRot = 90;
									break;
								case -90:
									playerScript.localRot = 180;
									break;
							}
							// update position
							newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
							// With the player at x 9.5 and the edge at x 10, y 7, y becomes 7.5.
							newPos.x = transform.position.x;

							if (correction == 0)
								newPos.z = player.transform.position.z;
							else
								newPos.z = correction;

							player.transform.position = newPos;
						}

					}
				}
			}
		}

	} // end of Edge X


}
