using UnityEngine;
using System.Collections;

/// <summary>
/// Bomb handling as in oncllisn. Death comes from two bullet hits or from heartshot2.
/// </summary>
public class oncllisn2 : MonoBehaviour {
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
	/// <summary>
	/// Bullet hits on this enemy.
	/// </summary>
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
			// The second hit kills; later hits count past it.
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
		// ab limits the heart-shot death to once per instance.
		if(ab==1)
		{
			if(AS_Bullet.heartshot2>=1)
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
				if(i<totalbamb)
			{
				if(hit.collider.name=="BombRelease")
				{
					
			print("good");
			
			bombb.GetComponent<bomb>().instantiatebomb();
			// At 1 s it goes idle with EnemyAI off. At 5 s walk and EnemyAI resume.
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
