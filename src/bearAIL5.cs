/*
 * Drives an animal that reacts to the player's shot. On each frame that FPSInputController.isShot
 * holds, it cross-fades to a roar and queues a wait2sec step for two seconds later; otherwise it
 * idles. Each step faces the Player-tagged object and either moves toward it or, within
 * maxdistance, plays an attack clip picked by the object's name and starts the game-over sequence
 * on states.
 */
using UnityEngine;
using System.Collections;

public class bearAIL5 : MonoBehaviour {
	public AnimationClip idle;
	public AnimationClip run;
	public AnimationClip gethit;
	public GameObject bloodscreen;
	public Transform target;
	public Transform target1;
	public Transform target2;
	public int moveSpeed;
	public int rotationSpeed;
	public int maxdistance;
	public GAMEStates states;
	
	
	private Transform myTransform; // this transform
	
	void Awake() {
		myTransform = transform; // cache the transform for faster  	access later instead of calling transform directly
	}
	
	void Start() 
	{
		// Any target or target1 set in the Inspector is replaced here by the Player-tagged object.
		target1 = GameObject.FindWithTag("Player").transform;
		target = target1;
	}
	// Update is called once per frame
	void Update () 
	{
		
		Debug.DrawLine(target.position, myTransform.position, Color.red);
	if(FPSInputController.isShot)
		{
			GetComponent<Animation>().CrossFade("2LegsRoar",3);
			StartCoroutine("wait2sec");
		}
		else{
		GetComponent<Animation>().CrossFade(idle.name);
		}
		
	}
	IEnumerator wait2sec()
	{
		yield return new WaitForSeconds(2);
		
		transform.LookAt(target1);
		
		
		myTransform.rotation =Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
		
		// A step moves moveSpeed * Time.deltaTime along forward, e.g. 5 * 0.02 = 0.1 units, so
		// travel comes from the many queued steps.
		if (Vector3.Distance(target.position,myTransform.position) > maxdistance) {
			// then move toward the target
			myTransform.position =
			myTransform.position + myTransform.forward * moveSpeed * Time.deltaTime;
			
			// animation running
			GetComponent<Animation>().CrossFade(run.name);
			
		}else{ // distance is < maxdistance, too close
				if(transform.name=="BEAR")
				{
					GetComponent<Animation>().CrossFade("2LegsClawsAttackL", 0.3f);
				}
			if(transform.name=="Wolf")
			{
				GetComponent<Animation>().CrossFade("standBite", 0.3f);
			}
			if(transform.name=="Boar")
			{
				GetComponent<Animation>().CrossFade("attack2", 0.3f);
			}
			if(transform.name=="Deer")
			{
				GetComponent<Animation>().CrossFade("hornAttack1", 0.3f);
			}
		transform.GetComponent<Rigidbody>().isKinematic=true;
			
				// The blood screen shows 2 seconds after this; at 3 seconds it hides again and
				// isfailed is called.
				StartCoroutine("GameOverByAttack",2f);
				StartCoroutine("GameOverByAttack111",2f);
			
	}
		
		
	}
	IEnumerator GameOverByAttack()
	{
		yield return new WaitForSeconds(2);
		bloodscreen.SetActive(true);
	}
	IEnumerator GameOverByAttack111()
	{
		yield return new WaitForSeconds(3);
		bloodscreen.SetActive(false);
		states.isfailed();
		
	}
}
