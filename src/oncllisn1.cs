/*
 * Kills this enemy three ways: AS_Bullet.heartshot at Start, AS_Bullet.heartshot1 in Update, or a
 * second Bullet-tagged collision, which alone adds to GAMEStates.killedEnimies. Bomb releases over
 * BombRelease, counted by i against totalbamb, fire bombb and freeze the enemy: idle with EnemyAI
 * off after one second, then walking with it on after five. isstop is set by every death path and
 * makes both coroutines stop early.
 */
using UnityEngine;
using System.Collections;

public class oncllisn1 : MonoBehaviour {

	
	private GunHanddle gunhandle;
	public AnimationClip die;
	public AnimationClip idle;
	public AnimationClip walk;
	public GameObject bombb;
	public int totalbamb;
	public int i;
	public int n;
	// Set once this enemy dies, so the end of a bomb's pause leaves it down.
	public bool isstop;
	private Ray ray;
	public int ab;
	RaycastHit hit;
	public Camera uicam;
	public int num;
	// Use this for initialization
	void Start () {
		isstop=false;
		num=0;
		ab=1;
		if(AS_Bullet.heartshot>=1)
		{
			print("heartshot1");
			GetComponent<Animation>().CrossFade(die.name);
			GetComponent<EnemyAI>().enabled=false; 
			isstop=true;
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="Bullet")
		{
			print ("success");
			num++;
			// num counts the hits on this enemy: the second kills, later ones count past it.
			if(num==2)
			{
				print (num);
			GetComponent<Animation>().CrossFade(die.name);
			GetComponent<EnemyAI>().enabled=false; 
				GAMEStates.killedEnimies++;
				isstop=true;
			}
			
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// ab goes to 2 on the heart shot, so this death runs once rather than on every frame the
		// static stays at 1 or more.
		if(ab==1)
		{
			if(AS_Bullet.heartshot1>=1)
			{
				print("heartshot2");
				GetComponent<Animation>().CrossFade(die.name);
				GetComponent<EnemyAI>().enabled=false; 
				ab=2;
				isstop=true;
			}
		}
				ray=uicam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)){
			if (Input.GetMouseButtonDown(0))
		    {
				// Each press on BombRelease starts a fresh pair of coroutines, so quick presses
				// overlap their pauses.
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
		if(isstop) yield break;
		print("good");
		GetComponent<Animation>().CrossFade(walk.name);
		gameObject.GetComponent<EnemyAI>().enabled=true;   
		}
		  IEnumerator wait2sec()
		{
		yield return new WaitForSeconds(1);
		if(isstop) yield break;
		print("good");
			GetComponent<Animation>().CrossFade(idle.name);
		gameObject.GetComponent<EnemyAI>().enabled=false;   
	}
}
