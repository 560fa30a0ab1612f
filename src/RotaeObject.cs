/*
 * Spins this object every frame about its local X, Y or Z axis, chosen by _TypeofRotation, at
 * _RotationSpeed degrees per second; for example, 90 gives a quarter turn each second.
 */
using UnityEngine;
//---------class Rotation is to handle any gameobject rotation----------
public class RotaeObject : MonoBehaviour {

	public geTypeofRotation _TypeofRotation;
	public float _RotationSpeed;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		switch(_TypeofRotation)
		{
		case geTypeofRotation.XRotation:
			transform.Rotate(Vector3.right * _RotationSpeed * Time.deltaTime);
			break;
			
		case geTypeofRotation.YRotation:
			transform.Rotate(Vector3.up * _RotationSpeed * Time.deltaTime);
			break;
			
		case geTypeofRotation.ZRotation:
			transform.Rotate(Vector3.forward * _RotationSpeed * Time.deltaTime);
			break;
		}
	}
}
