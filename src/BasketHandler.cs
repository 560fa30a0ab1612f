using UnityEngine;

public class BasketHandler : MonoBehaviour {

	public Transform target;
	public float fRadius;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		Vector3 mouseOverPos, lookAt;
		float angleBetweenPoints;
		
		mouseOverPos = Camera.main.WorldToScreenPoint(target.position);
		// Mouse offset from the target in screen pixels; only its direction is used.
		mouseOverPos = Input.mousePosition - mouseOverPos;
		
		// angleBetweenPoints : Angle between mouse over pos and target (in degrees)
		angleBetweenPoints = Mathf.Atan2(mouseOverPos.y, mouseOverPos.x) * Mathf.Rad2Deg;
		
		// lookAt : Place where gameObject will look from target
		lookAt = Quaternion.AngleAxis(angleBetweenPoints, Vector3.forward) * (Vector3.right * fRadius);

		// placing the object around the target
		transform.position = new Vector3(target.position.x, target.position.y - 0.17f, transform.position.z) + lookAt;
	}
}
