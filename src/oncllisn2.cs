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
	public bool isstop;
	private Ray ray;
	public int ab;
	RaycastHit hit;
	public Camera uicam;
	/// <summary>
	/// Static: shared by every oncllisn2 instance and zeroed by each Start.
	/// </summary>
	public static int num;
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
			
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="Bullet")
		{
			print ("success");
			num++;
			// Two hits kill. num resets to 0 afterwards, so the next hit starts a new count.
			if(num>=2)
			{
				print (num);
			GetComponent<Animation>().CrossFade(die.name);
			GetComponent<EnemyAI>().enabled=false; 
				GAMEStates.killedEnimies++;
				num=0;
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
		print("good");
		GetComponent<Animation>().CrossFade(walk.name);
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
