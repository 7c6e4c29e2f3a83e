/*
 * Moves the object five units per second along its local z axis. When a three-unit ray cast from
 * one unit above it hits an object named bond, it turns the object 180 degrees about y.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{

	private Ray ray;
	private RaycastHit hit;
	void Update ()
	{
		transform.Translate(new Vector3(0, 0, 5f) * Time.deltaTime);
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position-new Vector3(0, -1f), fwd, out hit, 3f))
		{
			
			if (hit.collider.name == "bond")
			{
				transform.localEulerAngles=new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y-180, transform.localEulerAngles.z); 
				
			}
			Debug.DrawLine(transform.position-new Vector3(0f,-1f), hit.point, Color.red);
		}
	}
}
