using UnityEngine;

/// <summary>
/// Side movement from on-screen Left and Right colliders.
/// </summary>
public class playermov : MonoBehaviour {
		
		public float speed;
		RaycastHit hit;
		Ray ray;
		public Camera uicam;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		ray=uicam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit))
		{
				// Needs the mouse button held and the first touch in the Moved phase together.
				if((Input.GetMouseButton(0)) && ( Input.touchCount>0))
				{
				
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				if(hit.collider.name=="Left")
				{
					// Speed doubles: speed 3 moves 6 units per second.
					transform.position -=Vector3.right*speed*2*Time.deltaTime;
				}
				
				
				if(hit.collider.name=="Right")
				{
					transform.position +=Vector3.right*speed*2*Time.deltaTime;
				}
			}
			
		}
		}
	}
}
