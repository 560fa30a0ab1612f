/*
 * Spins the object: it either swings back and forth about its local z axis or tumbles without
 * stopping.
 */
using UnityEngine;

public class BallRotation : MonoBehaviour {
	
	public bool 	_IsEnvironMentRotation; 
	
	public int 		_RotationSpeed;
	
	public int 		miRotationSpeed;
	
	void Start () 
	{
		miRotationSpeed = _RotationSpeed;
	}
	void Update () 
	{
		if(_IsEnvironMentRotation)
		{
			transform.Rotate(Vector3.forward * Time.deltaTime * miRotationSpeed, Space.Self);
			
			// Euler z lies in 0 to 360, so the sweep reverses near 359 and near 1, just before it
			// would wrap around.
			if(transform.eulerAngles.z >= 359)
			{
				miRotationSpeed = -_RotationSpeed;
			}
			else if(transform.eulerAngles.z <= 1)
			{
				miRotationSpeed = _RotationSpeed;
			}
		}
		else
		{
			transform.Rotate(new Vector3(1,1,2) * Time.deltaTime * 100 , Space.Self);
		}
	}
}
