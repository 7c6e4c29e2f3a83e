/*
 * Pauses this enemy while a bomb drops. A press over BombRelease, raycast from uicam, calls
 * instantiatebomb on bombb, up to totalbamb times. One second later the idle clip plays and
 * EnemyAI is disabled; five seconds after the press EnemyAI is enabled again.
 */
using UnityEngine;
using System.Collections;

public class oncllisn : MonoBehaviour {
	
	public AnimationClip die;
	public AnimationClip idle;
	public AnimationClip walk;
		public GameObject bombb;
		public int totalbamb;
		public int i;
	public int n;
	public bool isstop;
	public GameObject enemyins;
	private Ray ray;
		public int ab;
	RaycastHit hit;
	public Camera uicam;
	public static int num;
	// Use this for initialization
	void Start () {
		isstop=false;
		// num is static, so each oncllisn zeroes the shared count on Start.
		num=0;
		ab=1;
	}
	// Update is called once per frame
	void Update () {
		ray=uicam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)){
		if (Input.GetMouseButtonDown(0))
		    {
			if(i<totalbamb)
			{
			if(hit.collider.name=="BombRelease")
				{
			print("good");
			
			bombb.GetComponent<bomb>().instantiatebomb();
			StartCoroutine("wait2sec");
			StartCoroutine("wait");
							i=i+1;
				}	
		}
		}
			}
	}
	void FixedUpdate()
	{

	}
	IEnumerator wait()
	{
			yield return new WaitForSeconds(5);
		print("good");
		gameObject.GetComponent<EnemyAI>().enabled=true;   
		}
		  IEnumerator wait2sec()
		{
		yield return new WaitForSeconds(1);
		print("good");
			GetComponent<Animation>().CrossFade(idle.name);
		gameObject.GetComponent<EnemyAI>().enabled=false;   
	}
}
