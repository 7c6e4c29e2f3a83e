/*
 * Turns the object to face target each frame. While it is farther than maxdistance it moves three
 * units per second along its facing, and it stops once within that distance. target must be
 * assigned, because Update reads it without a check.
 */
using UnityEngine;
 
public class ExampleClassw : MonoBehaviour 
{
 
	public Transform target;
	public Transform target1;
	public int rotationSpeed;
	public int maxdistance;
	
	
	private Transform myTransform; 
	void Awake() 
	{
		myTransform = transform;
	}
	
	void Start() 
	{
	}
	
	void Update() 
	{
		Debug.DrawLine(target.position, myTransform.position, Color.red);
		
		transform.LookAt(target);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
		                                        Quaternion.LookRotation(target.position - myTransform.position), 
		                                        rotationSpeed*Time.deltaTime);
		if (Vector3.Distance(target.position, myTransform.position) > maxdistance)
		{
			myTransform.position += myTransform.forward*3*Time.deltaTime;
		}
	}
}
