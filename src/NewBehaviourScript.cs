using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	public AnimationClip die;
	public GameObject animteobj;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// A bullet hit plays the die clip on animteobj and disables its EnemyAI, so that script's
	/// Update stops running.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="Bullet")
		{
			print ("heart");
			animteobj.GetComponent<Animation>().CrossFade(die.name);
			                                        animteobj.GetComponent<EnemyAI>().enabled=false;

			
		}
}	
	// Update is called once per frame
	void Update () {
	
	}
}
