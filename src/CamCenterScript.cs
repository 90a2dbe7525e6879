/*
 * Gives the main camera this object's position as its level-overview orbit center.
 */
using UnityEngine;

public class CamCenterScript : MonoBehaviour {
	
	void Start ()
	{
		GameObject theCam = GameObject.Find("Main Camera");
		CamScript c = (CamScript)theCam.GetComponent("CamScript");
		c.levelCenter = transform.position;
	}

}
