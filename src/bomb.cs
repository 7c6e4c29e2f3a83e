/*
 * Fires bombs on request: instantiatebomb clones the bullet Rigidbody at this transform, launches
 * it at 10 units per second along local forward and plays fire through this object's AudioSource.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
		public Rigidbody bullet;
	
	public AudioClip fire;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.name=="Terrain")
		{
			print ("nnn");
			
			
		}
	
	}
	public void instantiatebomb()
	{
		print ("bomd");
		Rigidbody b=Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
		b.velocity= transform.TransformDirection(Vector3.forward*10);
		GetComponent<AudioSource>().PlayOneShot(fire);
		
		
		
	}
}
