/*
 * Drives one numbered box of the level menu and keeps it in step with
 * MasterScript.currentLevelInt. Start labels seven text children with menuNumber and, depending on
 * completion, shows either the box or its teddy mesh. Each FixedUpdate syncs selection both ways:
 * a matching number selects this item and deselects lastLevelItem, and a click on an enlarged item
 * writes its number back. While MasterScript.playing is set the item and its children are hidden,
 * and they are restored once it clears.
 */
using UnityEngine;

public class MenuItemScript : MonoBehaviour {
	public Material boxMatDone;
	public Material boxMat;
	public bool levelDone;
	public bool teddyDone;
	private GameObject teddy;
	public int menuNumber;
	private MasterScript masterScript;
	public bool selected;
	private Vector3 startPos;
	
	// Use this for initialization
	void Start () {
		Transform searcher = transform.Find("TextA");
		TextMesh textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		searcher = transform.Find("TextB");
		textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		searcher = transform.Find("TextC");
		textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		searcher = transform.Find("TextBB");
		textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		searcher = transform.Find("TextCC");
		textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		searcher = transform.Find("TextBBB");
		textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		searcher = transform.Find("TextCCC");
		textMesh = (TextMesh)searcher.gameObject.GetComponent("TextMesh");
		textMesh.text = menuNumber.ToString();
		
		GameObject go = GameObject.Find("_masterController");
		masterScript = (MasterScript)go.GetComponent("MasterScript");
		teddy = transform.Find("TeddyMesh").gameObject;
		
		// When teddyDone is set, the box is hidden and the teddy mesh keeps whatever state the
		// scene gave it; otherwise the teddy mesh is hidden.
		if (levelDone) {
			renderer.material = boxMatDone;
		} else {
			renderer.material = boxMat;
		}
		
		if (teddyDone) {
			renderer.enabled = false;
		} else {
			teddy.renderer.enabled = false;
		}
		startPos = transform.position;
		if (menuNumber == 1) {
			selected = true;
		}
	}
	
	/// <summary>
	/// Starts true so that the first playing tick hides the item. Each switch between hidden and
	/// shown then runs only once per change of playing.
	/// </summary>
	private bool dissapearTime = true;
	private bool reappearTime;
	void FixedUpdate () {
		if (selected) {
			// A selected item sits 0.5 above startPos and drops back once the number moves
			// elsewhere.
			if (masterScript.currentLevelInt != menuNumber) {
				selected = false;
			} else {
				transform.position = new Vector3(startPos.x, startPos.y + 0.5f, startPos.z);
			}
		} else {
			// This item takes the highlight: it becomes currentLevelItem, and the previous item is
			// set to unselected at scale 1.
			if (masterScript.currentLevelInt == menuNumber) {
				selected = true;
				masterScript.currentLevelItem = this;
				masterScript.lastLevelItem.selected = false;
				masterScript.lastLevelItem.gameObject.transform.localScale = new Vector3(1, 1, 1);
			} else {
				transform.position = new Vector3(startPos.x, startPos.y, startPos.z);
			}
		}
	
		if (!selected) {
			// An enlarged item shrinks by 0.05 per tick. A click counts only while scale is at
			// least 1.1 and menuChangeDelay is below 2; it then sets the delay to 5, which blocks
			// clicks here until the delay falls below 2 again.
			if (transform.localScale.x > 1) {
				if (transform.localScale.x >= 1.1f && Input.GetButton("LeftMouse") && masterScript.menuChangeDelay < 2) {
					masterScript.menuChangeDelay = 5;
					selected = true;
					print(menuNumber);
					transform.Translate(0f,0.5f,0f);
					masterScript.currentLevelInt = menuNumber;
					masterScript.currentLevelItem = this;
				}
				transform.localScale = new Vector3(transform.localScale.x-0.05f,transform.localScale.y-0.05f,transform.localScale.z-0.05f);
			}
		}
		
        if (masterScript.playing) {
            reappearTime = true;
            if (dissapearTime) {
                dissapearTime = false;
                renderer.enabled = false;
                foreach (Transform child in transform) {
                    child.gameObject.renderer.enabled = false;
                }
            }
        }
        else {
            dissapearTime = true;
            if (reappearTime) {
                reappearTime = false;
                renderer.enabled = true;
                foreach (Transform child in transform) {
                    child.gameObject.renderer.enabled = true;
                }
                // Enabling every child above also re-showed the teddy mesh, so the completion
                // rules are applied again.
                if (levelDone) {
					renderer.material = boxMatDone;
				} else {
					renderer.material = boxMat;
				}
				
				if (teddyDone) {
					renderer.enabled = false;
					teddy.renderer.enabled = true;
				} else {
					renderer.enabled = true;
					teddy.renderer.enabled = false;
				}
            }
        }
	}
}
