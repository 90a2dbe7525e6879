/*
 * Keeps an object tumbling randomly. It starts at a random orientation, and every 20 or 21 fixed
 * steps it picks a new target by offsetting the current Euler angles by up to 90 degrees per axis,
 * then eases toward that target each step.
 */
using UnityEngine;

public class TrailturnScript : MonoBehaviour 
{
	// Variables
	private float changeTicker = 0.0f;
	private float jumpAmount = 90.0f;
	private Quaternion targetRot;
	private Vector3 targetEul;

	// Functions
	void Start()
	{
		targetRot.x = transform.rotation.x + Random.Range(-jumpAmount, jumpAmount);
		targetRot.y = transform.rotation.y + Random.Range(-jumpAmount, jumpAmount);
		targetRot.z = transform.rotation.z + Random.Range(-jumpAmount, jumpAmount);
		
		targetEul.x = Random.Range(0, 360);
		targetEul.y = Random.Range(0, 360);
		targetEul.z = Random.Range(0, 360);
		
		transform.eulerAngles = targetEul;
	}
	
	void FixedUpdate () 
	{	
		changeTicker--;
		
		if(changeTicker < 0)
		{
			// The integer overload of Random.Range excludes its maximum, so this adds 0 or 1.
			changeTicker = 20 + Random.Range(0, 2);
			
			targetRot.x = transform.rotation.x + Random.Range(-jumpAmount, jumpAmount);
			targetRot.y = transform.rotation.y + Random.Range(-jumpAmount, jumpAmount);
			targetRot.z = transform.rotation.z + Random.Range(-jumpAmount, jumpAmount);
			
			targetEul.x = transform.eulerAngles.x + Random.Range(-jumpAmount, jumpAmount);
			targetEul.y = transform.eulerAngles.y + Random.Range(-jumpAmount, jumpAmount);
			targetEul.z = transform.eulerAngles.z + Random.Range(-jumpAmount, jumpAmount);
		}

		Quaternion currentRot = transform.rotation;
		
		// Assigning the Euler target to the transform converts it to a quaternion, which is read
		// back before Slerp moves 10% of the way from the saved rotation.
		transform.eulerAngles = targetEul;
		targetRot = transform.rotation;
		
		transform.rotation = Quaternion.Slerp(currentRot, targetRot, 0.1f);
	}
}
