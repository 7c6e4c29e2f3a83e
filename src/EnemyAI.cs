 /*
  * Moves the object toward target2, walking while it is farther than maxdistance and idling once
  * within it. While the static FPSInputController.isShot flag is set, it instead cross-fades to
  * getHit and starts a coroutine every frame. Each coroutine, two seconds later, turns toward
  * target1 and takes one running step toward target. Start needs an object tagged ReachedPoint,
  * which becomes both target1 and target.
  */
 using UnityEngine;
using System.Collections;
 
public class EnemyAI : MonoBehaviour 
{
	public AnimationClip walk;
	public AnimationClip run;
	public AnimationClip gethit;
	public AnimationClip idle;
	 
    public Transform target;
	public Transform target1;
	public Transform target2;
    public int moveSpeed;
    public int rotationSpeed;
public int maxdistance;
 
    private Transform myTransform; 
    void Awake() 
    {
        myTransform = transform;
    }
 
    void Start() 
    {
		target1=GameObject.FindWithTag("ReachedPoint").transform;
		target= target1;
    }
 
    void Update() 
    {
        Debug.DrawLine(target.position, myTransform.position, Color.red);
		if(FPSInputController.isShot)
		{
			GetComponent<Animation>().CrossFade("getHit",3f);
			StartCoroutine("wait2sec");
		}
		else
		{
			 
			// target2 is never set in this class, so it must be assigned before Update runs.
			transform.LookAt(target2);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
			                                        Quaternion.LookRotation(target2.position - myTransform.position), 
			                                        rotationSpeed*Time.deltaTime);
			if (Vector3.Distance(target2.position, myTransform.position) > maxdistance)
			{
				
				// This walk step ignores moveSpeed and covers one unit per second.
				myTransform.position += myTransform.forward*Time.deltaTime;
				GetComponent<Animation>().CrossFade(walk.name);
			}
			else
			{
				GetComponent<Animation>().CrossFade(idle.name);
			}
		}
    }
	IEnumerator  wait2sec () {
		
		
		yield return new WaitForSeconds(2f);
		 
		transform.LookAt(target1);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
			                                        Quaternion.LookRotation(target.position - myTransform.position), 
			                                        rotationSpeed*Time.deltaTime);
			if (Vector3.Distance(target.position, myTransform.position) > maxdistance)
			{
            	// Each coroutine moves the object only once, by moveSpeed times that frame's
            	// deltaTime.
            	myTransform.position += myTransform.forward*moveSpeed*Time.deltaTime;
				GetComponent<Animation>().CrossFade(run.name);
				}
	}
}
