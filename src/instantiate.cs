/*
 * Spawns enemyins at this transform every nextenemyinsdelay seconds once Time.time passes 0,
 * stopping after 100.
 */
using UnityEngine;

public class instantiate : MonoBehaviour {
		public GameObject enemyins;
	private float nextFire;
		public int num;
		public float nextenemyinsdelay=10.0f;
		 void Update () 
	{
		if (num<100 && Time.time > nextFire )
		{
			nextFire = Time.time + nextenemyinsdelay;
			 Instantiate(enemyins, transform.position, transform.rotation);
			num++;
		}
		
	}
}
