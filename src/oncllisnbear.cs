using UnityEngine;
using System.Collections;

/// <summary>
/// The bear variant drives bearAIL5 in place of EnemyAI, for bombs, bullets and heart shots.
/// </summary>
public class oncllisnbear : MonoBehaviour {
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
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="Bullet")
		{
			print ("success");
			num++;
			// The second bullet hit plays the die clip, disables bearAIL5 and counts a kill.
			if(num==2)
			{
				print ("killed");
				GetComponent<Animation>().CrossFade(die.name);
				GetComponent<bearAIL5>().enabled=false; 
				GAMEStates.killedEnimies++;
				isstop=true;
			}
			
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// ab limits the heart-shot death to once.
		if(ab==1)
		{
			if(AS_Bullet.heartshot>=1)
			{
				print("heartshot1");
				GetComponent<Animation>().CrossFade(die.name);
				GetComponent<bearAIL5>().enabled=false;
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
			// bearAIL5 turns off at 1 s and back on at 5 s, with walk resuming.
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
		gameObject.GetComponent<bearAIL5>().enabled=true;   
		}
		  IEnumerator wait2sec()
		{
		yield return new WaitForSeconds(1);
		if(isstop) yield break;
		print("good");
			GetComponent<Animation>().CrossFade(idle.name);
		gameObject.GetComponent<bearAIL5>().enabled=false;   
	}
}
