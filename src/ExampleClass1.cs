/*
 * Casts a two-unit forward ray from one unit above the object and, on hitting something tagged
 * bond, moves the object 300 units along world z.
 */
using UnityEngine;

public class ExampleClass1 : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	void Update ()
	{
		if (Physics.Raycast (transform.position-new Vector3 (0f, -1f), transform.forward, out hit, 2f)) {
			
			if (hit.collider.tag == "bond") {
				transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 300);
			}
			Debug.DrawLine (transform.position - new Vector3 (0f, -1f), hit.point, Color.red);
		}
	}
	
	void OnAnimatorMove()
	{
		Animator animator = GetComponent<Animator>();
		
		if (animator)
		{
			Vector3 newPosition = transform.localPosition;
			// With speed 2, this moves the object 2×5 = 10 units per second toward negative local
			// z.
			newPosition.z -= animator.GetFloat("speed")  * Time.deltaTime * 5f;
			transform.localPosition = newPosition;
		}
	}
}
