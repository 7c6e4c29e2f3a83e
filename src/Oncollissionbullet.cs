using UnityEngine;

public class Oncollissionbullet : MonoBehaviour {
		public GameObject blast;
	// Use this for initialization
	void Start () {
	
	}
		/// <summary>
		/// Only a collider named "Terrain" spawns the blast at the bullet's pose and removes the
		/// bullet. Other hits leave it alive.
		/// </summary>
		void OnCollisionEnter(Collision col)
		{
			if(col.collider.name=="Terrain")
			{
				print ("nnn");
				Instantiate(blast, transform.position, transform.rotation);
				Destroy(gameObject);
			}
	
		}	
	// Update is called once per frame
	void Update () {
	
	}
}
