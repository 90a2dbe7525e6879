/*
 * Hides this marker and adds its position to the camera's look targets.
 */
using UnityEngine;

public class CamTargetScript : MonoBehaviour {
	
	void Start ()
	{
		renderer.enabled = false;
		GameObject theCam = GameObject.Find("Main Camera");
		CamScript c = (CamScript)theCam.GetComponent("CamScript");
		c.camTargets.Add(transform.position);
	}
}
