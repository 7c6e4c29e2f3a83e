using UnityEngine;

/// <summary>
/// The gun in hand. Shoot spawns the bullet along the gun's forward; Zoom toggles the narrow view,
/// which pause, fail and finish turn off through Zooming.
/// </summary>
public class Gun : MonoBehaviour {
	public static bool Zooming;
	// Shots since the last reload, and rounds left in the magazine of 5.
	public static int shotsFired;
	public static int roundsLeft=5;
	public Rigidbody bullet;
	public float speed=50;
	public Camera cam;
	public float zoomview=20;
	float normalview;
	void Start () {
		normalview=cam.fieldOfView;
	}
	void Update () {
		cam.fieldOfView = Zooming ? zoomview : normalview;
	}
	public void Shoot()
	{
		// gunc disables the gun after 5 shots until Reload.
		if(!enabled)
		{
			return;
		}
		Rigidbody b=Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
		b.velocity= transform.TransformDirection(Vector3.forward*speed);
		shotsFired++;
		roundsLeft--;
		FPSInputController.isShot=true;
	}
	public void Zoom()
	{
		Zooming=!Zooming;
	}
}
