/*
 * Shows a looping 26-frame animation over a background, with a full-screen fade overlay, then
 * loads the main scene. Update picks the frame from elapsed time. FixedUpdate steps a fade state
 * machine through IN, WAIT and OUT. OnGUI draws everything using the frame and alpha those two
 * methods share.
 */
using UnityEngine;

/// <summary>
/// Animated splash screen: fades in, waits, fades out, then loads the main scene
/// </summary>
public class SplashScript : MonoBehaviour 
{
	// Variables
	public Texture2D fadeTex;
	public Texture2D bgTex;

	public Texture2D frame1;
	public Texture2D frame2;
	public Texture2D frame3;
	public Texture2D frame4;
	public Texture2D frame5;
	public Texture2D frame6;
	public Texture2D frame7;
	public Texture2D frame8;
	public Texture2D frame9;
	public Texture2D frame10;
	public Texture2D frame11;
	public Texture2D frame12;
	public Texture2D frame13;
	public Texture2D frame14;
	public Texture2D frame15;
	public Texture2D frame16;
	public Texture2D frame17;
	public Texture2D frame18;
	public Texture2D frame19;
	public Texture2D frame20;
	public Texture2D frame21;
	public Texture2D frame22;
	public Texture2D frame23;
	public Texture2D frame24;
	public Texture2D frame25;
	public Texture2D frame26;

	private Texture2D splashTex;
	private Texture2D[] texArray;

	private string fadeState = "IN";
	private float fadeAlpha = 1.0f;

	private float currentFrame = 0.0f;

	// Functions
	void Start()
	{
		splashTex = frame1;

		// Slot order matters because Update indexes this array directly, so texArray[n] must hold
		// frame n+1.
		texArray = new Texture2D[26];
		texArray[0] = frame1;
		texArray[1] = frame2;
		texArray[2] = frame3;
		texArray[3] = frame4;
		texArray[4] = frame5;
		texArray[5] = frame6;
		texArray[6] = frame7;
		texArray[7] = frame8;
		texArray[8] = frame9;
		texArray[9] = frame10;
		texArray[10] = frame11;
		texArray[11] = frame12;
		texArray[12] = frame13;
		texArray[13] = frame14;
		texArray[14] = frame15;
		texArray[15] = frame16;
		texArray[16] = frame17;
		texArray[17] = frame18;
		texArray[18] = frame19;
		texArray[19] = frame20;
		texArray[20] = frame21;
		texArray[21] = frame22;
		texArray[22] = frame23;
		texArray[23] = frame24;
		texArray[24] = frame25;
		texArray[25] = frame26;
	}

	void Update()
	{
		// Plays at 25 frames per second and wraps at 26; for example, Time.time 1.1 gives 27.5 %
		// 26 = 1.5, which truncates to index 1.
		currentFrame = Time.time * 25;
		currentFrame %= 26;
		
		splashTex = texArray[(int)currentFrame];
	}

	void FixedUpdate()
	{
		if(fadeState == "IN")
		{
			// Starting fully opaque at 1, the overlay clears after about 100 fixed steps.
			fadeAlpha -= 0.01f;
			if(fadeAlpha < 0)
			{
				fadeAlpha = 0;
				fadeState = "WAIT";
			}
		}
		else if(fadeState == "WAIT")
		{
			// During WAIT the alpha doubles as a step counter: starting from 0, it takes 121 fixed
			// steps to pass -120.
			fadeAlpha -= 1;
			if(fadeAlpha < -120)
			{
				fadeAlpha = 0;
				fadeState = "OUT";
			}
		}
		else if(fadeState == "OUT")
		{
			fadeAlpha += 0.01f;
			if(fadeAlpha > 1)
			{
				fadeAlpha = 1;
				Application.LoadLevel("scene_Main");
			}
		}
	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), bgTex);
		GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 250, 200, 500), splashTex);
		GUI.Label(new Rect(Screen.width / 2 - 63, Screen.height / 2 + 240, 200, 50), "A Jordan Placeholder Game");

		// The fade overlay is drawn last so it covers the other textures, and GUI.color is
		// restored afterwards so its alpha does not carry into later GUI drawing.
		Color prevcolor = GUI.color;
		Color fadecolor = prevcolor;
		fadecolor.a = fadeAlpha;
		GUI.color = fadecolor;

		GUI.DrawTexture(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), fadeTex);

		GUI.color = prevcolor;
	}
}
